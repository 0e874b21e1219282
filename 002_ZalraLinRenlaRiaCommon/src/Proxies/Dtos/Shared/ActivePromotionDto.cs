/*
 * Extends PromotionDto with data about a promotion already active: dates, footer labels, rows and
 * wallet-sharing details. It remaps the inherited Id and Tariffs to the promotionId and rows keys.
 * HasCost combines the raw flag with the cost value.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    public class ActivePromotionDto : PromotionDto {
        [JsonProperty(PropertyName = "promotionId")]
        public override string Id { get; set; }

        [JsonIgnore]
        public bool hasCost = false;

        [JsonProperty(PropertyName = "hasCost")]
        public bool HasCost { 
            // Reads true only when the stored flag is set, Cost exists and Cost.Value is not
            // blank. For example, hasCost true with Cost.Value " " reads false, and serializing
            // writes that derived value, not the raw flag.
            get => this.hasCost && Cost != null && !string.IsNullOrWhiteSpace(Cost?.Value);
            set => this.hasCost = value;
        }

        [JsonProperty(PropertyName = "rows")]
        public override LabelValueItemDto[] Tariffs { get; set; }

        [JsonProperty(PropertyName = "hasRows")]
        public bool HasRows { get; set; }

        [JsonProperty(PropertyName = "activationDate")]
        public string ActivationDate { get; set; }

        [JsonProperty(PropertyName = "renewDate")]
        public string RenewDate { get; set; }

        [JsonProperty(PropertyName = "expirationDate")]
        public string ExpirationDate { get; set; }

        [JsonProperty(PropertyName = "footerStatusLabel")]
        public string[] FooterStatusLabel { get; set; }

        [JsonProperty(PropertyName = "typeWalletSharing")]
        public bool IsWalletSharing { get; set; }

        [JsonProperty(PropertyName = "walletSharingObj")]
        public WalletSharingDto WalletSharing { get; set; }
    }
}
