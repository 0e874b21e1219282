/*
 * One row of traffic cost details laid out as six positioned text labels plus a no-cost flag; all
 * labels are plain strings and any may be null.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class TrafficCostsChannelSectionDetails {
        [JsonProperty(PropertyName = "labelTopLeft")]
        public string LabelTopLeft { get; set; }

        [JsonProperty(PropertyName = "labelTopRight")]
        public string LabelTopRight { get; set; }

        [JsonProperty(PropertyName = "labelLeft")]
        public string LabelLeft { get; set; }

        [JsonProperty(PropertyName = "labelRight")]
        public string LabelRight { get; set; }

        [JsonProperty(PropertyName = "labelBottomRight")]
        public string LabelBottomRight { get; set; }

        [JsonProperty(PropertyName = "labelBottomLeft")]
        public string LabelBottomLeft { get; set; }

        /// <summary>
        /// Defaults to false, so a row without the key counts as having a cost.
        /// </summary>
        [JsonProperty(PropertyName = "hasNoCost")]
        public bool HasNoCost { get; set; }
    }
}
