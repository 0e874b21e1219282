/*
 * A user preference: the inherited key and value plus a type string.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserPreferenceDto : KeyValueItem
    {
        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
