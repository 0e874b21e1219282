/*
 * Names one conflicting promotion, as listed in AvailablePromotionDto.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class IncompatiblePromoDto {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
