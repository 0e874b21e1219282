/*
 * One alert-type toggle with a key, a label and an enabled flag. Create builds it from those three
 * values in that order, without an object initializer.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserAlertsTypeDto
    {
        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("label")]
        public string Label { get; set; }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        public static UserAlertsTypeDto Create(string key, string label, bool enabled)
        {
            return new UserAlertsTypeDto
            {
                Key = key,
                Label = label,
                Enabled = enabled
            };
        }
    }
}
