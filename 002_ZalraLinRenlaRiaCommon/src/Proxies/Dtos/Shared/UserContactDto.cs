/*
 * A user contact entry: the inherited key and value plus a label.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserContactDto : KeyValueItem
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        /// <summary>
        /// Takes key, value, label in that order and copies them without checks.
        /// </summary>
        public static UserContactDto Create(string key, string val, string label)
        {
            return new UserContactDto
            {
                Key = key,
                Label = label,
                Value = val
            };
        }
    }
}
