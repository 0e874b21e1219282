/*
 * Pairs a request that sets only the inherited PhoneNumber with a response whose "list" key fills
 * an ActivePromotionDto array. If that key is absent, the array is left null, not empty.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public static class GetActivePromotions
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
            [JsonProperty(PropertyName = "list")]
            public ActivePromotionDto[] List { get; set; }
        }
    }
}
