/*
 * Boolean flags read from JSON that say which actions to show for an active promotion. Any flag
 * whose key is absent stays false.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    public class ActivePromotionButtonsDto {
        [JsonProperty(PropertyName = "showDeactivation")]
        public bool ShowDeactivation { get; set; }

        [JsonProperty(PropertyName = "showAddOns")]
        public bool ShowAddOns { get; set; }

        [JsonProperty(PropertyName = "showRenews")]
        public bool ShowRenewsNow { get; set; }

        [JsonProperty(PropertyName = "showOthersPromo")]
        public bool ShowOthersPromo { get; set; }

        [JsonProperty(PropertyName = "showPromoDetail")]
        public bool ShowPromoDetail { get; set; }

        /// <summary>
        /// The wire key showPersonalizza is bound to ShowWalletConfigure, and only the attribute
        /// links the two.
        /// </summary>
        [JsonProperty(PropertyName = "showPersonalizza")]
        public bool ShowWalletConfigure { get; set; }
    }
}
