/*
 * A quantity for one channel type; Quantity is an int, so a missing key gives 0.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class PromotionQuantityByChannelDto {
        [JsonProperty(PropertyName = "quantity")]
        public int Quantity { get; set; }

        [JsonProperty(PropertyName = "channelType")]
        public string ChannelType { get; set; }
    }
}
