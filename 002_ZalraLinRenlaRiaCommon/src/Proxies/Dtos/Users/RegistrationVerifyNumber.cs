/*
 * Models the number-verification step of registration, with a standard form and one form per
 * social provider. Each social request derives from RequestStandard, so all of them send
 * phoneNumber. The social forms add oauthToken, and the Twitter form also adds oauthVerifier. The
 * response returns a single token.
 */
using Newtonsoft.Json;
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public class RegistrationVerifyNumber
    {
        public class RequestStandard
        {
            /// <summary>
            /// This is the only constructor, so every request needs a phone number, and each
            /// subclass passes it on through base(phoneNumber).
            /// </summary>
            public RequestStandard(string phoneNumber)
            {
                this.PhoneNumber = phoneNumber;
            }

            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }
        }

        /// <summary>
        /// The Facebook, Google and Apple requests share one shape, each declaring its own
        /// OauthToken, so only the request type tells them apart.
        /// </summary>
        public class RequestFacebook : RequestStandard
        {
            public RequestFacebook(string phoneNumber, string oauthToken) : base(phoneNumber)
            {
                this.OauthToken = oauthToken;
            }

            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }
        }

        public class RequestGoogle : RequestStandard
        {
            public RequestGoogle(string phoneNumber, string oauthToken) : base(phoneNumber)
            {
                this.OauthToken = oauthToken;
            }

            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }
        }

        public class RequestApple : RequestStandard
        {
            public RequestApple(string phoneNumber, string oauthToken) : base(phoneNumber)
            {
                this.OauthToken = oauthToken;
            }

            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }
        }

        public class RequestTwitter : RequestStandard
        {
            /// <summary>
            /// Takes three strings in the order phone number, token, verifier; swapping the last
            /// two still compiles.
            /// </summary>
            public RequestTwitter(string phoneNumber, string oauthToken, string oauthVerifier) : base(phoneNumber)
            {
                this.OauthToken = oauthToken;
                this.OauthVerifier = oauthVerifier;
            }

            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }

            [JsonProperty(PropertyName = "oauthVerifier")]
            public string OauthVerifier { get; set; }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }
        }
    }
}
