/*
 * Shapes the OTP step of credential retrieval. The request is built through its constructor from
 * the phone number, the entered code, the verify-code identifier and a signature. The response
 * returns identifiers for later steps, including the reset-password identifier that
 * RetrieveCredentialsResetPassword.Request takes. It also carries a flag for standard registration
 * and any social login usernames.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsSendOTP
    {
        public class Request
        {
            /// <summary>
            /// Parameter order is phone number, code, identifier, then signature, and all are
            /// strings, so swapped arguments still compile.
            /// </summary>
            public Request(string phoneNumber, string verifyCode, string uidVerifyCode, string signature)
            {
                UIDVerifyCode = uidVerifyCode;
                PhoneNumber = phoneNumber;
                VerifyCode = verifyCode;
                Signature = signature;
            }

            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "verifyCode")]
            public string VerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public string Signature { get; set; }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            /// <summary>
            /// Holds one username string per social provider; a provider whose key is missing stays
            /// null.
            /// </summary>
            public class LoginSocial
            {
                [JsonProperty("googleLogin")]
                public string GoogleLogin { get; set; }

                [JsonProperty("facebookLogin")]
                public string FacebookLogin { get; set; }

                [JsonProperty("twitterLogin")]
                public string TwitterLogin { get; set; }
            }

            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidResetPsw")]
            public string UIDResetPassword { get; set; }

            [JsonProperty(PropertyName = "registrationStandard")]
            public bool RegistrationStandard { get; set; }

            /// <summary>
            /// The whole object is null when loginSocial is absent, so check it before reading
            /// provider names.
            /// </summary>
            [JsonProperty(PropertyName = "loginSocial")]
            public LoginSocial LoginSocialUsername { get; set; }
        }
    }
}
