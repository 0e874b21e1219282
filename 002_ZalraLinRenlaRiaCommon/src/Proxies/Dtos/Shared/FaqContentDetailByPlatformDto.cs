/*
 * Holds FAQ content whose text differs per platform: a shared description plus one item per
 * platform.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class FaqContentDetailByPlatformDto : IFaqElementContentDto {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Null when the "items" key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public IEnumerable<FaqContentDetailByPlatformItemDto> Items { get; set; }
    }
}
