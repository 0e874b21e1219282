/*
 * Records a promotion deactivation for a phone number. The response adds nothing to EmptyResponse.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions
{
    public static class LogPromotionDeactivation
    {
        public class Request : BaseRequest
        {
            /// <summary>
            /// PromotionId carries both attributes, so it is written as JSON "promoId" and also
            /// tagged as query-string parameter "promoId".
            /// </summary>
            [JsonProperty(PropertyName = "promoId")]
            [QueryStringParameter("promoId")]
            public string PromotionId { get; set; }

            public static Request Create(string phoneNumber, string promoId)
            {
                return new Request { PhoneNumber = phoneNumber, PromotionId = promoId };
            }
        }

        public class Response:EmptyResponse
        {
        }
    }
}
