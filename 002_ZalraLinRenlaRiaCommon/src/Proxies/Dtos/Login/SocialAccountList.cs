/*
 * Lists social accounts, each with a description, an enable flag and a key. The request carries
 * only BaseRequest fields, which Create leaves unset.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public class SocialAccountList
    {
        public class Request : BaseRequest
        {
            public static Request Create()
            {
                return new Request();
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("list")]
            public AccountList[] List { get; set; }
        }

        public class AccountList
        {
            /// <summary>
            /// Description binds to the JSON key descrption, spelled as it is here, so the reply
            /// must use that spelling for the value to arrive.
            /// </summary>
            [JsonProperty("descrption")]
            public string Description { get; set; }

            [JsonProperty("enable")]
            public bool Enable { get; set; }

            [JsonProperty("key")]
            public string Key { get; set; }
        }
    }
}
