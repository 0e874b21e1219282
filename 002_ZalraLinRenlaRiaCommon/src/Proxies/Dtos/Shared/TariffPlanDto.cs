/*
 * A tariff plan with image, description, cost, sharing data and tariff lines. It uses the same
 * nested types as PromotionDto but does not derive from it, so a change to one does not reach the
 * other.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class TariffPlanDto {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "imgInfo")]
        public ImageInfo ImageInfo { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "cost")]
        public AmountInfoDto Cost { get; set; }

        [JsonProperty(PropertyName = "sharingInfo")]
        public SharingInfoDto SharingInfo { get; set; }

        [JsonProperty(PropertyName = "tariffs")]
        public LabelValueItemDto[] Tariffs { get; set; }
    }
}
