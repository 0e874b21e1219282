/*
 * Carries the texts for a status footer: a short home label, a link label, and the title,
 * subtitle, body and button of a detail view.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class FooterStatusLabel
    {
        [JsonProperty("labelHome")]
        public string LabelHome { get; set; }

        [JsonProperty("labelLink")]
        public string LabelLink { get; set; }

        [JsonProperty("detailTitle")]
        public string DetailTitle { get; set; }

        [JsonProperty("detailSubtitle")]
        public string DetailSubtitle { get; set; }

        [JsonProperty("detailBody")]
        public string DetailBody { get; set; }

        [JsonProperty("detailButtonTitle")]
        public string DetailButtonTitle { get; set; }

        /// <summary>
        /// Kept as a raw string; this class does not interpret it.
        /// </summary>
        [JsonProperty("detailButtonActionType")]
        public string DetailButtonActionType { get; set; }

        /// <summary>
        /// False when the key is missing, since a bool defaults to false.
        /// </summary>
        [JsonProperty("showLink")]
        public bool ShowLink { get; set; }
    }
}
