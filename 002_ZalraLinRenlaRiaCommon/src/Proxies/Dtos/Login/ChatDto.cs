/*
 * Sends a phone number through BaseRequest's PhoneNumber and gets back a single url string; Create
 * only sets that number.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public static class ChatDto
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request { PhoneNumber = phoneNumber };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty("url")]
            public string Url { get; set; }
        }
    }
}
