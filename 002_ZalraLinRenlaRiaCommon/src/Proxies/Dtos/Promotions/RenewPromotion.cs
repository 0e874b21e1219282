/*
 * Renewal request with an id written as "promoId" and a LogPromotionEnum value. JsonIgnore keeps
 * that value out of the serialized body, so it stays only on the in-memory object. Create always
 * sets it to NONE.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class RenewPromotion
    {
        public class Request : BaseRequest
        {
            [JsonIgnore]
            public LogPromotionEnum LogPromotionEnum { get; set; }

            [JsonProperty(PropertyName = "promoId")]
            public string PromoId { get; set; }

            public static Request Create(string phoneNumber, string promoId)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    PromoId = promoId,
                    LogPromotionEnum = LogPromotionEnum.NONE
                };
            }
        }

        public class Response
        {
            
        }
    }
}
