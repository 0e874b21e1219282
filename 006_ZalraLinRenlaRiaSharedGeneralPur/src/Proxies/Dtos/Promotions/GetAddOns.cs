/*
 * Fetches the add-ons of one promotion, sending promoId as a query-string parameter with the
 * BaseRequest phone number. Response holds a single PromotionAddOnDto under "addOns", not an
 * array, plus per-channel quantities and alternative promotions.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions
{
    public static class GetAddOns
    {
        public class Request : BaseRequest
        {
            [QueryStringParameter("promoId")]
            public string PromotionId { get; set; }

            public static Request Create(string phoneNumber, string promoId)
            {
                return new Request { PhoneNumber = phoneNumber, PromotionId = promoId };
            }
        }

        public class Response:EmptyResponse
        {
            [JsonProperty(PropertyName = "addOns")]
            public PromotionAddOnDto AddOns { get; set; }

            [JsonProperty(PropertyName = "promotionQuantities")]
            public PromotionQuantityByChannelDto[] PromotionQuantities{ get; set; }

            /// <summary>
            /// Binding follows the JSON key "alternativePromotions", not the property name
            /// AlternativePromo, so only a change to the attribute alters what is read.
            /// </summary>
            [JsonProperty(PropertyName = "alternativePromotions")]
            public AvailablePromotionDto[] AlternativePromo { get; set; }
        }
    }
}
