/*
 * Request body for promotion activation. Create sets the inherited phone number and the id that
 * Newtonsoft writes as "promoId". Response declares no members and derives from nothing.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class PromotionActivation
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName = "promoId")]
            public string PromoId { get; set; }
            public static Request  Create(string phoneNumber, string  promoId)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    PromoId = promoId
                };
            }
        }

        public class Response
        {
          
        }
    }
}
