/*
 * Registers a push token for a device and a user by serializing "token", "hwid" and "userId". Its
 * Response is an empty class that, unlike most responses here, does not derive from EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Notifications
{
    public static class RegisterNotificationToken
    {
        public class Request
        {
            public static Request Create(string token, string hwid, string userId)
            {
                return new Request
                {
                    Token = token,
                    Hwid = hwid,
                    UserId = userId
                };
            }

            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [JsonProperty(PropertyName = "hwid")]
            public string Hwid { get; set; }

            [JsonProperty(PropertyName = "userId")]
            public string UserId { get; set; }
        }

        public class Response
        {
        }
    }
}
