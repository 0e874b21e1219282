/*
 * Describes the street-type lookup exchange: a request with no fields and a response whose street
 * types are read from the JSON key list.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Configs
{
    public static class GetStreetTypes
    {
        #region Request/Response

        public class Request
        {
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("list")]
            public StreetTypeDto[] List { get; set; }
        }

        #endregion
    }
}
