/*
 * A user address as a value and label, broken down into keyed fields, each with its own label.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserAddressDto
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("fields")]
        public UserAddressFieldDto[] Fields { get; set; }
    }
}
