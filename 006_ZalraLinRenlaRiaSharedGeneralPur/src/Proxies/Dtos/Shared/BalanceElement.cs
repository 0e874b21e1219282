/*
 * Maps one credit entry from JSON: the type field, a label field read into Description, and an
 * AmountInfoDto value.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class BalanceElement
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "label")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "value")]
        public AmountInfoDto Value { get; set; }
    }
}
