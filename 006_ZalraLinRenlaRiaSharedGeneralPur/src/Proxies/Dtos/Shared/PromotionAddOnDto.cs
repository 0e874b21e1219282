/*
 * Groups a promotion's add-ons into two arrays: the add-ons that can be added and the add-ons
 * already active.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class PromotionAddOnDto
    {
        [JsonProperty(PropertyName = "available")]
        public AvailableAddOnDto[] Available { get; set; }
        [JsonProperty(PropertyName = "active")]
        public ActiveAddOnDto[] Active { get; set; }
    }
}
