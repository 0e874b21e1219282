/*
 * Two deactivation options for a promotion, read from the keys istant and scheduled. Each option
 * has an enabled flag and a mode string.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class PromotionDeactivationInfoDto
    {
        [JsonProperty(PropertyName = "istant")]
        public PromotionDeactivationTypeDto Istant { get; set; }
        [JsonProperty(PropertyName = "scheduled")]
        public PromotionDeactivationTypeDto Scheduled { get; set; }
    }
}
