/*
 * Pairs a request with no fields with a response whose FaqElementDto entries are read from the
 * JSON key list.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Help
{
    public static class GetFaq
    {
        public class Request
        {
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty("list")]
            public System.Collections.Generic.IEnumerable<FaqElementDto> List { get; set; }
        }
    }
}
