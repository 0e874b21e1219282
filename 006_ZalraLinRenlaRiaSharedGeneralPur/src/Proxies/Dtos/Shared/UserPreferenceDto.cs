/*
 * A KeyValueItem preference tagged with a type string.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserPreferenceDto : KeyValueItem
    {
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
