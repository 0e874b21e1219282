/*
 * Holds one piece of label text with a bold flag, both mapped from same-named JSON fields.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class LabelStructItem
    {
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "bold")]
        public bool Bold { get; set; }
    }
}
