/*
 * The request sends a phone number; the response returns a uidVerifyCode and the address the code
 * was sent to.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsSendVerifyCodeOnMail
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public String PhoneNumber { get; set; }

            public Request(string phoneNumber)
            {
                PhoneNumber = phoneNumber;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }

            /// <summary>
            /// The EmailSendTo property reads the emailSendedTo key; renaming the key would leave
            /// the property null.
            /// </summary>
            [JsonProperty(PropertyName = "emailSendedTo")]
            public String EmailSendTo { get; set; }

        }

    }
}
