/*
 * A user's address, given as a value and a label plus a list of fields. Each field is a
 * KeyValueItem with an added label.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserAddressDto
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("fields")]
        public UserAddressFieldDto[] Fields { get; set; }
    }

    public class UserAddressFieldDto : KeyValueItem
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        /// <summary>
        /// Sets the key, value and label in one call. The arguments come in the order key, value,
        /// label.
        /// </summary>
        public static UserAddressFieldDto Create(string key, string val, string label)
        {
            return new UserAddressFieldDto { Key = key, Label = label, Value = val };
        }
    }
}
