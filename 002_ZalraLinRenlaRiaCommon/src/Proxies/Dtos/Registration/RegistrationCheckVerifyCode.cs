/*
 * Sends a registration token with a verify code and reads back a tokenOtp and an email.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class RegistrationCheckVerifyCode
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            [JsonProperty(PropertyName = "verifyCode")]
            public string VerifyCode { get; set; }

            /// Initialize the class with the request parameters
            /// <param name="token">registration token</param>
            /// <param name="verifyCode">UIDVerifyCode e.g.21421521</param>
            public Request(string token, string verifyCode)
            {
                // There is no parameterless constructor, so both values are set when the object is
                // built; nulls are stored as given.
                Token = token;
                VerifyCode = verifyCode;
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {

            /// <summary>
            /// Read from the same key name, tokenOtp, that RegistrationDoRegistration.Request
            /// writes.
            /// </summary>
            [JsonProperty(PropertyName = "tokenOtp")]
            public string TokenOtp { get; set; }

            [JsonProperty(PropertyName = "email")]
            public string Email { get; set; }



        }

    }

}
