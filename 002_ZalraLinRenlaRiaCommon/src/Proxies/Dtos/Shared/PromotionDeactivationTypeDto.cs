/*
 * One deactivation option: whether it is enabled, and a mode string this class leaves
 * uninterpreted.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class PromotionDeactivationTypeDto {
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }

        [JsonProperty(PropertyName = "mode")]
        public string Mode { get; set; }
    }
}
