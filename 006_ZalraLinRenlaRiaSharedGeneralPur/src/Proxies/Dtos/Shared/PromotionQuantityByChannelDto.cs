/*
 * Pairs an integer quantity with a channel type string. A missing quantity key leaves the quantity
 * at 0.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class PromotionQuantityByChannelDto
    {
        [JsonProperty(PropertyName = "quantity")]
        public int Quantity { get; set; }

        [JsonProperty(PropertyName = "channelType")]
        public string ChannelType { get; set; }
    }
}
