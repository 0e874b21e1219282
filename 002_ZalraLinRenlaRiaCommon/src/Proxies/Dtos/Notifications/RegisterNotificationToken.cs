/*
 * Builds the request body for token registration. Create copies token, Hwid and userId verbatim
 * into properties that Newtonsoft writes as "token", "hwid" and "userId". Response declares no
 * members and does not derive from EmptyResponse, so it exposes nothing.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public static class RegisterNotificationToken
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [JsonProperty(PropertyName = "hwid")]
            public string Hwid { get; set; }

            [JsonProperty(PropertyName = "userId")]
            public string UserId { get; set; }

            public static Request Create(
                string token,
                string hwid,
                string userId
            )
            {
                return new Request
                {
                    Token = token,
                    Hwid = hwid,
                    UserId = userId,
                };
            }
        }

        public class Response
        {
              
        }
    }
}
