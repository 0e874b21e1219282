/*
 * The request sends a phone number; the response returns a uidVerifyCode, a key that
 * RetrieveCredentialsSendUsername and the reset-password requests also send.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsVerifyNumber
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public String PhoneNumber { get; set; }

            /// <summary>
            /// Stores the number as given, without format checks.
            /// </summary>
            public Request(string phoneNumber)
            {
                PhoneNumber = phoneNumber;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }
        }

    }
}
