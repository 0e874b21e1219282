/*
 * The base shape of a promotion as returned by the service: display data, cost, tariff lines, and
 * nested objects for sharing, deactivation, buttons and status. AvailablePromotionDto extends it.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class PromotionDto
    {
        /// <summary>
        /// Id, Title, Cost and Tariffs are virtual, so a subclass may override them; none of the
        /// classes shown here does.
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public virtual string Id { get; set; }

        [JsonProperty(PropertyName = "imgInfo")]
        public ImageInfo ImageInfo { get; set; }

        [JsonProperty(PropertyName = "imgLabels")]
        public string[] ImageLabels { get; set; }

        [JsonProperty(PropertyName = "title")]
        public virtual string Title { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "cost")]
        public virtual AmountInfoDto Cost { get; set; }

        [JsonProperty(PropertyName = "sharingInfo")]
        public SharingInfoDto SharingInfo { get; set; }

        [JsonProperty(PropertyName = "tariffs")]
        public virtual LabelValueItemDto[] Tariffs { get; set; }

        [JsonProperty(PropertyName = "deactivationTypes")]
        public PromotionDeactivationInfoDto DeactivationTypes { get; set; }

        [JsonProperty(PropertyName = "buttons")]
        public ActivePromotionButtonsDto Buttons { get; set; }

        /// <summary>
        /// Nested status flags read from "statoPromo"; null when the key is absent.
        /// </summary>
        [JsonProperty(PropertyName = "statoPromo")]
        public PromotionStatusDto Status { get; set; }
    }
}
