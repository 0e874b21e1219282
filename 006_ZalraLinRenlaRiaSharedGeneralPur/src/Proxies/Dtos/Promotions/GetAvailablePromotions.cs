/*
 * Requests the promotions available for a phone number. Response receives them already grouped
 * into pages, as an AvailablePromotionPageDto array under "pages".
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Promotions
{
    public static class GetAvailablePromotions
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class Response:EmptyResponse
        {
            [JsonProperty(PropertyName = "pages")]
            public AvailablePromotionPageDto[] Pages { get; set; }

        }
    }
}
