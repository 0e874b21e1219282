/*
 * Groups a titled list of available promotions for one page.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class AvailablePromotionPageDto
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "promotions")]
        public AvailablePromotionDto[] Promotions { get; set; }

        /// <summary>
        /// Excluded from JSON, so it is only set in code and stays false after deserialization.
        /// </summary>
        [JsonIgnoreAttribute]
        public bool IsShowNoPromotions { get; set; }
    }
}
