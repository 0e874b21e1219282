/*
 * Pairs a display label with a list of string values; Values is null if the JSON omits the key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{
    public class WalletSharingSimDto
    {
        [JsonProperty(PropertyName = "label")]
        public string Label { get; set; }

        [JsonProperty(PropertyName = "values")]
        public List<string> Values { get; set; }
    }
}
