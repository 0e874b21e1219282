/*
 * Splits add-ons into those that can be activated and those already active, each as an array.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class PromotionAddOnDto
    {
        [JsonProperty(PropertyName = "available")]
        public AvailableAddOnDto[] Available { get; set; }

        [JsonProperty(PropertyName = "active")]
        public ActiveAddOnDto[] Active { get; set; }
    }
}
