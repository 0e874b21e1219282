/*
 * One entry in an app listing: a store link, icon, name and description, plus a direct link and a
 * flag about opening it.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class StoreApp {
        [JsonProperty(PropertyName = "store_link")]
        public string StoreLink { get; set; }

        [JsonProperty(PropertyName = "icon")]
        public ImageInfo Icon { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Read from "open_directLink"; false when absent, and nothing here checks that DirectLink
        /// is set when it is true.
        /// </summary>
        [JsonProperty(PropertyName = "open_directLink")]
        public bool OpenDirectLink { get; set; }

        [JsonProperty(PropertyName = "directLink")]
        public string DirectLink { get; set; }
    }
}
