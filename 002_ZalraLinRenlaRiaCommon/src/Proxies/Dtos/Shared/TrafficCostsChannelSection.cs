/*
 * A titled section of traffic cost details for one channel, read from "detailsList".
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class TrafficCostsChannelSection {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "detailsList")]
        public TrafficCostsChannelSectionDetails[] Details { get; set; }
    }
}
