/*
 * Request and response both carry a uidVerifyCode value, the same key that
 * RetrieveCredentialsVerifyNumber.Response returns.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials
{
    public class RetrieveCredentialsSendUsername
    {
        public class Request
        {
            /// <summary>
            /// The C# name differs in casing from the response's UIDVerifyCode, but both map to
            /// uidVerifyCode.
            /// </summary>
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UidVerifyCode { get; set; }

            public Request(string uidVerifyCode)
            {
                UidVerifyCode = uidVerifyCode;
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public String UIDVerifyCode { get; set; }

        }

    }
}
