/*
 * Requests the available promotions for a phone number. The response groups them into
 * AvailablePromotionPageDto pages under the "pages" key, not a flat list. Create sets only the
 * inherited PhoneNumber, so the request adds no fields of its own.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class GetAvailablePromotions
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "pages")]
            public AvailablePromotionPageDto[] Pages { get; set; }
        }
    }
}
