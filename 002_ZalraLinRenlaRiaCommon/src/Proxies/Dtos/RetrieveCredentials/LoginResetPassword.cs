/*
 * Defines the JSON body for a password-reset login call and the login data it returns. The request
 * sends the verify-code and reset identifiers with a signature and an origin value. The response
 * carries an authentication token with its lifetime, the registered numbers with nicknames, the
 * default number, and flags for a found user, impersonation and a required password change.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials
{
    public class LoginResetPassword
    {
        public class Request
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }

            [JsonProperty(PropertyName = "uidResetPsw")]
            public string UIDResetPsw { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public string Signature { get; set; }

            /// <summary>
            /// Sent under the key from; nothing here limits which values are accepted.
            /// </summary>
            [JsonProperty(PropertyName = "from")]
            public string From { get; set; }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            public class RegisteredPhoneNumber
            {
                [JsonProperty("numero")]
                public string Numero { get; set; }

                [JsonProperty("nickname")]
                public string Nickname { get; set; }
            }

            [JsonProperty("cf")]
            public string Cf { get; set; }

            [JsonProperty("foundSelfCareUser")]
            public bool FoundSelfCareUser { get; set; }

             [JsonProperty("impersonificazione")]
            public bool Impersonificazione { get; set; }

            [JsonProperty("tokenAuthentication")]
            public string TokenAuthentication { get; set; }

            /// <summary>
            /// Kept as the raw long from JSON; no unit conversion happens in this type.
            /// </summary>
            [JsonProperty("expiresIn")]
            public long ExpiresIn { get; set; }

            [JsonProperty("defaultNumber")]
            public string DefaultNumber { get; set; }

            /// <summary>
            /// Stays null when numeriRegistrati is missing from the JSON, because no initializer
            /// creates an empty list.
            /// </summary>
            [JsonProperty("numeriRegistrati")]
            public List<RegisteredPhoneNumber> NumeriRegistrati { get; set; }

            /// <summary>
            /// Defaults to false when the key is missing, as do the other bool flags in this
            /// response.
            /// </summary>
            [JsonProperty("changePasswordRequired")]
            public bool ChangePasswordRequired { get; set; }

             [JsonProperty("nttReturnMessage")]
            public string NttReturnMessage { get; set; }

        }
    }
}
