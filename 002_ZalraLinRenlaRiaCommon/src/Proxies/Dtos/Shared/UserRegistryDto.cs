/*
 * A user registry entry: the inherited key and value plus a display label.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserRegistryDto : KeyValueItem
    {
        [JsonProperty("label")]
        public string Label { get; set; }
    }
}
