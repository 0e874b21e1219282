/*
 * One app in a store listing, with its store link, icon image, name and description. The link uses
 * the snake_case key store_link.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class StoreApp
    {
        [JsonProperty(PropertyName = "store_link")]
        public string StoreLink { get; set; }
        [JsonProperty(PropertyName = "icon")]
        public ImageInfo Icon { get; set; }
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
    }
}
