/*
 * The request pairs a token with a verification code; the response returns tokenOtp and email, the
 * same key names that RegistrationDoRegistration.Request sends.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class RegistrationCheckVerifyCode
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            [JsonProperty(PropertyName = "verifyCode")]
            public String VerifyCode { get; set; }

            /// <summary>
            /// Both arguments are stored as given, with no validation.
            /// </summary>
            public Request(string token, string verifyCode)
            {
                Token = token;
                VerifyCode = verifyCode;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "tokenOtp")]
            public String TokenOtp { get; set; }

            [JsonProperty(PropertyName = "email")]
            public String Email { get; set; }
        }

    }
}
