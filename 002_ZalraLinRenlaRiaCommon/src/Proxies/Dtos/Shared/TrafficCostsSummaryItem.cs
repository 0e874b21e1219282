/*
 * One summary line of traffic costs: a label, several left-hand text lines, an amount on the
 * right, flags for no cost and for having details, and a channel type.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class TrafficCostsSummaryItem {
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        [JsonProperty(PropertyName = "labelSx")]
        public string[] LeftLabel { get; set; }

        [JsonProperty(PropertyName = "labelDx")]
        public AmountInfoDto RightLabel { get; set; }

        [JsonProperty(PropertyName = "hasNoCost")]
        public bool HasNoCost { get; set; }

        [JsonProperty(PropertyName = "hasDetails")]
        public bool HasDetail { get; set; }

        /// <summary>
        /// Read from "typeChannel" as a free string.
        /// </summary>
        [JsonProperty(PropertyName = "typeChannel")]
        public string Type { get; set; }
    }
}
