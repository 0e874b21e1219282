/*
 * The request sends a phone number and a token; the response returns a token plus a goToLogin
 * flag, which deserializes to false when the key is absent.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class RegistrationSendOtpFromLoginIconSocial
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public String PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            /// <summary>
            /// Argument order is phone number, then token.
            /// </summary>
            public Request(string phoneNumber, string token)
            {
                Token = token;
                PhoneNumber = phoneNumber;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            [JsonProperty(PropertyName = "goToLogin")]
            public bool GoToLogin { get; set; }
        }

    }
}
