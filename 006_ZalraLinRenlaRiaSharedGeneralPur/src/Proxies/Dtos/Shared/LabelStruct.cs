/*
 * Wraps a list of LabelStructItem entries under the JSON key list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class LabelStruct
    {
        [JsonProperty(PropertyName="list")]
        public IEnumerable<LabelStructItem> List { get; set; }
    }
}
