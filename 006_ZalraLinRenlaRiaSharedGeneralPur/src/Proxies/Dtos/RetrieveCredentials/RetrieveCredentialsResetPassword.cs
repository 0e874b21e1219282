/*
 * The request is built from uidVerifyCode, uidResetPsw and signatureCode; the response extends the
 * login response with one extra message field.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsResetPassword
    {
        public class Request
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidResetPsw")]
            public String UIDResetPassword { get; set; }

            /// <summary>
            /// Sent as signatureCode, unlike the signature key used by the other signed requests.
            /// </summary>
            [JsonProperty(PropertyName = "signatureCode")]
            public String SignatureCode { get; set; }

            public Request(string uidVerifyCode, string uidResetPassword, string signatureCode)
            {
                UIDVerifyCode = uidVerifyCode;
                UIDResetPassword = uidResetPassword;
                SignatureCode = signatureCode;
            }
        }

        /// <summary>
        /// Inherits the login response members and adds nttReturnMessage, the same key
        /// LoginResetPassword.Response reads.
        /// </summary>
        public class Response: RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.UserLogin.Response
        {
            [JsonProperty(PropertyName = "nttReturnMessage")]
            public string NTTReturnMessage { get; set; }

        }

    }
}
