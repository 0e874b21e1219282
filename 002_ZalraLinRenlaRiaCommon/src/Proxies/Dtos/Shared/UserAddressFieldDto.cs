/*
 * One address field: the inherited key and value plus a display label.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserAddressFieldDto : KeyValueItem
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        /// <summary>
        /// Sets all three properties without checks, taking them in key, value, label order.
        /// </summary>
        public static UserAddressFieldDto Create(string key, string val, string label)
        {
            return new UserAddressFieldDto
            {
                Key = key,
                Label = label,
                Value = val
            };
        }
    }
}
