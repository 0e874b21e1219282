/*
 * Request and response for sending a phone number during social login without registration.
 * Request holds the phone number and token; Response adds a goToLogin flag to EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration {
    public class SocialSendPhoneNoRegistration {
        public SocialSendPhoneNoRegistration() { }

        public class Request {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            public Request(string phoneNumber, string token) {
                PhoneNumber = phoneNumber;
                Token = token;
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse {
            [JsonProperty(PropertyName = "goToLogin")]
            public bool GoToLogin { get; set; }
        }
    }
}
