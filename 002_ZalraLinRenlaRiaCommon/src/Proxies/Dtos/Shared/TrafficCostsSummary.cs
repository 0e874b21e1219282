/*
 * The traffic cost summary: a left footer text, a right footer amount, and the sections read from
 * "listaSezioni"; the Sx and Dx keys map to Left and Right.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class TrafficCostsSummary {
        [JsonProperty(PropertyName = "footerSx")]
        public string LeftFooter { get; set; }

        [JsonProperty(PropertyName = "footerDx")]
        public AmountInfoDto RightFooter { get; set; }

        [JsonProperty(PropertyName = "listaSezioni")]
        public IEnumerable<TrafficCostsSummaryItem> Sections { get; set; }
    }
}
