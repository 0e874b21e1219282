/*
 * A traffic-cost summary: a left footer text, a right footer amount and a list of sections. Each
 * section has a label, lines of left text, a right-hand amount, cost and detail flags, and a
 * channel type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class TrafficCostsSummary
    {
        [JsonProperty(PropertyName = "footerSx")]
        public string LeftFooter { get; set; }

        [JsonProperty(PropertyName = "footerDx")]
        public AmountInfoDto RightFooter { get; set; }

        [JsonProperty(PropertyName = "listaSezioni")]
        public IEnumerable<TrafficCostsSummaryItem> Sections { get; set; }
    }

    public class TrafficCostsSummaryItem
    {
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        /// <summary>
        /// The left side is an array of strings while the right side is an AmountInfoDto, so the
        /// two sides have different shapes.
        /// </summary>
        [JsonProperty(PropertyName = "labelSx")]
        public string[] LeftLabel { get; set; }

        [JsonProperty(PropertyName = "labelDx")]
        public AmountInfoDto RightLabel { get; set; }

        [JsonProperty(PropertyName = "hasNoCost")]
        public bool HasNoCost { get; set; }

        [JsonProperty(PropertyName = "hasDetails")]
        public bool HasDetail { get; set; }

        [JsonProperty(PropertyName = "typeChannel")]
        public string Type { get; set; }
    }
}
