/*
 * Sends the user's picture as a single string under the key picture; the response adds no fields.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UpdateUserPicture
    {
        public class Request
        {
            [JsonProperty("picture")]
            public string Picture { get; set; }

            public static Request Create(string picture) => new Request
            {
                Picture = picture
            };
        }

        public class Response : EmptyResponse
        {
        }
    }
}
