/*
 * Sends a phone number so a verification code is mailed, then reads back the verify-code
 * identifier and the address it went to.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsSendVerifyCodeOnMail
    {
        public class Request
        {
            public Request(string phoneNumber)
            {
                PhoneNumber = phoneNumber;
            }

            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }
            /// <summary>
            /// The JSON key is emailSendedTo and differs from the property name, so keep this
            /// attribute when renaming either one.
            /// </summary>
            [JsonProperty(PropertyName = "emailSendedTo")]
            public string EmailSendTo { get; set; }
        }
    }
}
