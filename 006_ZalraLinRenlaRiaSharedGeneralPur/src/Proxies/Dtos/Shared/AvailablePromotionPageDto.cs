/*
 * A titled page of promotions. Promotions stays null, not empty, when the JSON has no promotions
 * key.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class AvailablePromotionPageDto
    {
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        [JsonProperty(PropertyName = "promotions")]
        public AvailablePromotionDto[] Promotions { get; set; }
    }
}
