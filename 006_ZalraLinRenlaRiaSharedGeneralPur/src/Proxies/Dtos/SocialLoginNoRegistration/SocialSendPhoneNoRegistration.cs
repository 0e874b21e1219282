/*
 * The request sends a phone number and a token; beyond the EmptyResponse fields, the response
 * carries only the goToLogin flag, which is false when absent.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration
{
    public class SocialSendPhoneNoRegistration
    {
        /// <summary>
        /// Same shape as the RegistrationSendOtpFromLoginIconSocial request, but a separate type.
        /// </summary>
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public String PhoneNumber { get; set; }

            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            public Request(string phoneNumber, string token)
            {
                PhoneNumber = phoneNumber;
                Token = token;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "goToLogin")]
            public bool GoToLogin { get; set; }
        }

    }
}
