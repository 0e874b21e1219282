/*
 * Builds the number-verification request in four shapes sharing one phone number field: the
 * standard one and three subclasses adding an OAuth token, one of which also adds a verifier; the
 * response returns a token.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public class RegistrationVerifyNumber
    {
        /// <summary>
        /// Built through constructors instead of a static Create, so the phone number must be
        /// passed when the object is made.
        /// </summary>
        public class RequestStandard
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }

            public RequestStandard(string phoneNumber)
            {
                PhoneNumber = phoneNumber;
            }
        }

        /// <summary>
        /// RequestFacebook and RequestGoogle serialize identically; only the type differs.
        /// </summary>
        public class RequestFacebook : RequestStandard
        {
            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }

            public RequestFacebook(string phoneNumber, string oauthToken) : base(phoneNumber)
            {
                OauthToken = oauthToken;
            }
        }

        public class RequestGoogle : RequestStandard
        {
            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }

            public RequestGoogle(string phoneNumber, string oauthToken) : base(phoneNumber)
            {
                OauthToken = oauthToken;
            }
        }

        public class RequestTwitter : RequestStandard
        {
            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }

            [JsonProperty(PropertyName = "oauthVerifier")]
            public string OauthVerifier { get; set; }

            /// <summary>
            /// Chains to the base constructor first, then sets both OAuth values.
            /// </summary>
            public RequestTwitter(string phoneNumber, string oauthToken, string oauthVerifier) : base(phoneNumber)
            {
                OauthToken = oauthToken;
                OauthVerifier = oauthVerifier;
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            /// <summary>
            /// Single string read from the token field.
            /// </summary>
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }
        }
    }
}
