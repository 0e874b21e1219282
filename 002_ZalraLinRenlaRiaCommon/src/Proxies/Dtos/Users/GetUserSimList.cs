/*
 * Fetches the user's SIMs with an empty request; the listSim array fills a public field of
 * UserSimDto items, which is null when the key is absent.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{

    public static class GetUserSimList
    {
        public class Request
        {
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("listSim")]
            public IEnumerable<UserSimDto> List;
        }
    }
}
