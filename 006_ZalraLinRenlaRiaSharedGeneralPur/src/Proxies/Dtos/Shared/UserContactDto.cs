/*
 * A contact entry: a KeyValueItem with an added label. Create takes the key, then the value, then
 * the label.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserContactDto : KeyValueItem
    {
        [JsonProperty("label")]
        public string Label { get; set; }

        public static UserContactDto Create(string key, string val, string label)
        {
            return new UserContactDto { Key = key, Label = label, Value = val };
        }
    }
}
