/*
 * Empty request paired with a response that adds a StreetTypeDto array, read from the list key, to
 * the EmptyResponse fields.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Configs
{
    public static class GetStreetTypes
    {
        public class Request
        {
        }

        public class Response: EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public StreetTypeDto[] List { get; set; }
        }
    }
}
