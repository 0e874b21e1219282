/*
 * The request sends the token, tokenOtp and tokenAutologin values plus a signature; the response
 * reuses the login response type unchanged.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class DoRegistrationAutologin
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            [JsonProperty(PropertyName = "tokenOtp")]
            public string TokenOtp { get; set; }

            [JsonProperty(PropertyName = "tokenAutologin")]
            public string TokenAutologin { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public string Signature { get; set; }

            /// <summary>
            /// All four values are required positionally; there is no parameterless constructor.
            /// </summary>
            public Request(string token, string tokenOtp, string tokenAutologin, string signature)
            {
                Token = token;
                TokenOtp = tokenOtp;
                TokenAutologin = tokenAutologin;
                Signature = signature;
            }
        }

        /// <summary>
        /// Derives from the login response without adding members, so callers can treat this reply
        /// as a login result.
        /// </summary>
        public class Response: RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.UserLogin.Response
        {
        }

    }
}
