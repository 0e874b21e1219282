/*
 * Fetches the detail of one promotion, using the promoId query-string parameter and the phone
 * number. Response extends AvailablePromotionDto, so it carries every summary field of that type
 * plus the detail fields below, and it implements IRenlaRiaResponse.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions
{
    public static class GetPromotionDetails
    {
        public class Request : BaseRequest
        {
            [QueryStringParameter("promoId")]
            public string PromoId { get; set; }

            public static Request Create(string phoneNumber, string promoId)
            {
                return new Request {PhoneNumber = phoneNumber, PromoId = promoId};
            }
        }

        public class Response : AvailablePromotionDto, IRenlaRiaResponse
        {
            
            /// <summary>
            /// Nullable so that a missing "semaforoRosso" key stays null, distinct from an explicit
            /// false. GetSuspendedPromoDescription and GetRechargeCardPrivacy bind the same key to
            /// the same type.
            /// </summary>
            [JsonProperty(PropertyName = "semaforoRosso")]
            public bool? InvalidData { get; set; }

            [JsonProperty(PropertyName = "fullDescription")]
            public string FullDescription { get; set; }

            [JsonProperty(PropertyName = "canActive")]
            public bool CanActive { get; set; }

            /// <summary>
            /// Reuses AvailablePromotionDto, the base type of this response, for each similar
            /// promotion.
            /// </summary>
            [JsonProperty(PropertyName = "similarPromotions")]
            public AvailablePromotionDto[] SimilarPromotions { get; set; }

            [JsonProperty(PropertyName = "tariffsDetails")]
            public string TariffsDetails { get; set; }

            [JsonProperty(PropertyName = "hasOtherDetails")]
            public bool HasOtherDetails { get; set; }

            [JsonProperty(PropertyName = "otherDetails")]
            public string OtherDetails { get; set; }
        }
    }
}
