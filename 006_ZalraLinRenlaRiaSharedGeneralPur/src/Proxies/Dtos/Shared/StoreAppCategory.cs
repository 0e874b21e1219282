/*
 * A titled group of StoreApp entries. The title comes from the snake_case key category_title.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class StoreAppCategory
    {
        [JsonProperty(PropertyName = "category_title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "apps")]
        public IEnumerable<StoreApp> Apps { get; set; }
    }
}
