/*
 * Sends the user's address as a list of fields and reads back the address string formatted by the
 * server. Create stores the given sequence reference as it is, without copying or checking it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UpdateUserAddress
    {
        public class Request
        {
            [JsonProperty("fields")]
            public IEnumerable<UserAddressFieldDto> Fields { get; set; }

            public static Request Create(IEnumerable<UserAddressFieldDto> fields) => new Request
            {
                Fields = fields
            };
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("formattedAddress")]
            public string FormattedAddress { get; set; }
        }
    }
}
