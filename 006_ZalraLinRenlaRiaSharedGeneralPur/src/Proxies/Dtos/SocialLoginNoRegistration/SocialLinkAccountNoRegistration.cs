/*
 * The request holds a phone number, token, password and signature; the response extends the login
 * response with a returnMessage read inside the data object.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration
{
    public class SocialLinkAccountNoRegistration
    {
        public class Request
        {
            /// <summary>
            /// The phone number is sent under the username key, not phoneNumber.
            /// </summary>
            [JsonProperty(PropertyName = "username")]
            public String PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            [JsonProperty(PropertyName = "password")]
            public String Password { get; set; }

            [JsonProperty(PropertyName = "signature")]
            public String Signature { get; set; }

            public Request(string phoneNumber, string token, string password, string signature)
            {
                PhoneNumber = phoneNumber;
                Token = token;
                Password = password;
                Signature = signature;
            }
        }

        public class Response: RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login.UserLogin.Response
        {
            /// <summary>
            /// Separate from BaseRenlaRiaResponse.ReturnMessage, which reads the same key from the
            /// outer envelope.
            /// </summary>
            [JsonProperty(PropertyName = "returnMessage")]
            public string ReturnMessage { get; set; }

        }

    }
}
