/*
 * Wraps logout: Request sends a hardware identifier under "hwid", and Response adds a "message"
 * string to EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public static class UserLogout
    {
        public class Request
        {
            [JsonProperty(PropertyName = "hwid")]
            public string Hwid { get; set; }

            /// <summary>
            /// Stores hwid as given, null included.
            /// </summary>
            public static Request Create(string hwid)
            {
                return new Request() { Hwid = hwid };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "message")]
            public string Message { get; set; }
        }
    }
}
