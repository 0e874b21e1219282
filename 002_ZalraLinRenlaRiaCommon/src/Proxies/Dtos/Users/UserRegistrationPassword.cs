/*
 * Sends a token, a password and two optional privacy flags, and reads a response that adds nothing
 * to EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UserRegistrationPassword
    {
        public class Request
        {
            /// <summary>
            /// The property is Ticket but the JSON key is token.
            /// </summary>
            [JsonProperty(PropertyName = "token")]
            public string Ticket { get; set; }

            [JsonProperty(PropertyName = "password")]
            public string Password { get; set; }

            [JsonProperty(PropertyName = "privacy1")]
            public bool? Privacy1 { get; set; }

            [JsonProperty(PropertyName = "privacy2")]
            public bool? Privacy2 { get; set; }

            /// <summary>
            /// The privacy flags stay null when passed as null instead of becoming false; the same
            /// privacy1 and privacy2 keys appear in UserRegistrationSendSms.
            /// </summary>
            public static Request Create(string ticket, string password, bool? privacy1, bool? privacy2)
            {
                return new Request()
                {
                    Ticket = ticket,
                    Password = password,
                    Privacy1 = privacy1,
                    Privacy2 = privacy2
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
        }
    }
}
