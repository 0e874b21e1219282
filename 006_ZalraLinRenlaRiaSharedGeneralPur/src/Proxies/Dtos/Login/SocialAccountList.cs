/*
 * Models listing the social accounts linked to a user: Request adds nothing to BaseRequest, and
 * Response binds the JSON "list" array to AccountList items, each with a description, an enabled
 * flag and a key.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public class SocialAccountList
    {
        public class Request:BaseRequest
        {
            /// <summary>
            /// Returns a bare request, so BaseRequest members such as PhoneNumber stay unset.
            /// </summary>
            public static Request Create()
            {
                return new Request();
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public AccountList[] List { get; set; }
        }

        public class AccountList
        {
            [JsonProperty(PropertyName = "descrption")]
            public string Description { get; set; }

            [JsonProperty(PropertyName = "enable")]
            public bool Enable { get; set; }

            [JsonProperty(PropertyName = "key")]
            public string Key { get; set; }
        }
    }
}
