/*
 * Sends the verify-code identifier set in the constructor to have the username sent, and reads a
 * verify-code identifier back. Both values use the key uidVerifyCode.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsSendUsername
    {
        public class Request
        {
            public Request(string uidVerifyCode)
            {
                UidVerifyCode = uidVerifyCode;
            }

            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UidVerifyCode { get; set; }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }
        }
    }
}
