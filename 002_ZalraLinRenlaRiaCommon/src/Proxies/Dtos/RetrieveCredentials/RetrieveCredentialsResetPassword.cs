/*
 * Shapes the reset-password step of credential retrieval. The request takes its three identifiers
 * through the constructor and sends them as JSON. The response reuses the user login response and
 * adds a return message.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsResetPassword
    {
        public class Request
        {
            /// <summary>
            /// With no parameterless constructor, every request is built with all three values. The
            /// signature goes out under signatureCode, while LoginResetPassword sends it under
            /// signature.
            /// </summary>
            public Request(string uidVerifyCode, string uidResetPassword, string signatureCode)
            {
                UIDVerifyCode = uidVerifyCode;
                UIDResetPassword = uidResetPassword;
                SignatureCode = signatureCode;
            }

            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidResetPsw")]
            public string UIDResetPassword { get; set; }

            [JsonProperty(PropertyName = "signatureCode")]
            public string SignatureCode { get; set; }
        }

        public class Response : Login.UserLogin.Response
        {

            [JsonProperty(PropertyName = "nttReturnMessage")]
            public string NTTReturnMessage { get; set; }
        }
    }
}
