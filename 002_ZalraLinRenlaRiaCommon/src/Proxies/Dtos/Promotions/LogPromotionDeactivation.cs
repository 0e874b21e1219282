/*
 * Request and empty response for the promotion-deactivation log call. PromotionId carries both a
 * QueryStringParameter and a JsonProperty named "promoId", so it uses the same name on either
 * path. The response adds nothing to EmptyResponse.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class LogPromotionDeactivation
    {
        public class Request  : BaseRequest
        {
            [QueryStringParameter("promoId")]
            [JsonProperty(PropertyName = "promoId")]
            public string PromotionId { get; set; }

            public static Request Create(string phoneNumber, string promoId)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    PromotionId = promoId
                };
            }
        }

        public class Response : EmptyResponse
        {

        }
    }
}
