/*
 * One deactivation option: whether it is enabled, and a mode string that this code does not
 * interpret.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class PromotionDeactivationTypeDto
    {
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }
        [JsonProperty(PropertyName = "mode")]
        public string Mode { get; set; }
    }
}
