/*
 * A KeyValueItem registry entry with an added display label.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserRegistryDto : KeyValueItem
    {
        [JsonProperty("label")]
        public string Label { get; set; }
    }
}
