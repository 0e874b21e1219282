/*
 * Empty request; the response carries UserSimDto entries from listSim in a public field, null when
 * the field is absent.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class GetUserSimList
    {
        public class Request { }
        public class Response : EmptyResponse
        {
            [JsonProperty("listSim")]
            public IEnumerable<UserSimDto> List;
        }
    }
}
