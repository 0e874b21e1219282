/*
 * An image URL with a timestamp parsed into a DateTime; a missing timestamp leaves
 * DateTime.MinValue.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System;
    using Newtonsoft.Json;

    public class ImageInfo
    {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }

        [JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }
    }
}
