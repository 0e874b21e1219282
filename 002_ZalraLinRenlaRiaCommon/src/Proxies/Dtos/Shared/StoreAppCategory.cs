/*
 * A titled group of StoreApp entries; Title comes from the "category_title" key.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class StoreAppCategory {
        [JsonProperty(PropertyName = "category_title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "apps")]
        public IEnumerable<StoreApp> Apps { get; set; }
    }
}
