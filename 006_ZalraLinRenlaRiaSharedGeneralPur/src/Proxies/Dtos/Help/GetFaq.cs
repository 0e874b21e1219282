/*
 * Empty request with a response that adds a sequence of FaqElementDto items, read from the list
 * key, to the EmptyResponse fields.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Help
{
    public static class GetFaq
    {
        public class Request
        {
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public IEnumerable<FaqElementDto> List { get; set; }
        }
    }
}
