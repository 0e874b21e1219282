/*
 * The request sends preferences as KeyValueItem entries under list; the empty response does not
 * implement IRenlaRiaResponse, so it cannot be BaseRenlaRiaResponse's data type.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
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
