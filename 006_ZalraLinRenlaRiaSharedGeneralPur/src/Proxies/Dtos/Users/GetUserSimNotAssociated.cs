/*
 * Empty request; the response holds UserSimNotAssociatedDto entries from the JSON field list in a
 * public field, not a property.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class GetUserSimNotAssociated
    {
        public class Request { }

        public class Response : EmptyResponse
        {
            [JsonProperty("list")]
            public IEnumerable<UserSimNotAssociatedDto> List;
        }
    }
}
