/*
 * Holds the counter's left and right labels and its integer value; note that labelDx maps to
 * RightLabel and labelSx maps to LeftLabel.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{
    public class WidgetCounterInfoDto
    {
        [JsonProperty(PropertyName = "labelDx")]
        public string RightLabel { get; set; }

        [JsonProperty(PropertyName = "labelSx")]
        public string LeftLabel { get; set; }

        [JsonProperty(PropertyName = "value")]
        public int Value { get; set; }
    }
}
