/*
 * Response with a description and the nullable "semaforoRosso" flag. It implements
 * IRenlaRiaResponse directly without deriving from EmptyResponse, so it gains none of that base
 * type's members.
 */
using Newtonsoft.Json;
using System.ComponentModel;

using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions
{
    public class GetSuspendedPromoDescription
    {
        public class Response : IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "descrizione")]
            public string Description { get; set; }

            [JsonProperty(PropertyName = "semaforoRosso")]
            public bool? InvalidData { get; set; }
        }
    }
}
