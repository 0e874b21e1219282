/*
 * Request and response each carry one value under the token key; the constructor stores the token
 * as given.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration
{
    public class RegistrationSendOtp
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }

            public Request(string token)
            {
                Token = token;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "token")]
            public String Token { get; set; }
        }

    }
}
