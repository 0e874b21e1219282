/*
 * Says which deactivation options a promotion offers, the "istant" one and the scheduled one, each
 * with its own enabled flag and mode.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class PromotionDeactivationInfoDto
    {
        [JsonProperty(PropertyName = "istant")]
        public PromotionDeactivationTypeDto Istant { get; set; }

        [JsonProperty(PropertyName = "scheduled")]
        public PromotionDeactivationTypeDto Scheduled { get; set; }
    }
}
