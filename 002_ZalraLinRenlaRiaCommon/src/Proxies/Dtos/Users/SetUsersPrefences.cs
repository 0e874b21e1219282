/*
 * Sends user preferences as key-value items under the key list; the response type has no members
 * and does not derive from EmptyResponse.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class SetUsersPrefences
    {
        public class Request
        {
            [JsonProperty(PropertyName = "list")]
            public IEnumerable<KeyValueItem> List { get; set; }
        }

        public class Response
        {
        }
    }
}
