/*
 * Request and response pair for linking a social account to a line without registering. Request
 * carries the username, token, password and signature, all set through its constructor. Response
 * reuses UserLogin.Response and adds returnMessage.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration {
    public class SocialLinkAccountNoRegistration {
        public SocialLinkAccountNoRegistration() { }

        public class Request {
            /// <summary>
            /// The phone number is sent under the JSON key username.
            /// </summary>
            [JsonProperty(PropertyName = "username")]
            public string PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [JsonProperty(PropertyName = "password")]
            public string Password { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public string Signature { get; set; }

            /// <summary>
            /// Plain assignment with no validation, so null values pass through into the body.
            /// </summary>
            public Request(string phoneNumber, string token, string password, string signature) {
                PhoneNumber = phoneNumber;
                Token = token;
                Password = password;
                Signature = signature;
            }
        }

        public class Response : UserLogin.Response {
            [JsonProperty(PropertyName = "returnMessage")]
            public string ReturnMessage { get; set; }
        }
    }
}
