/*
 * Describes a counter widget with flags for active add-ons, available add-ons and a disabled
 * counter, plus the counter's labels and value and a channel type string.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared
{
    public class WidgetCounterDto
    {
        [JsonProperty(PropertyName = "addOnAttivi")]
        public bool HasActiveAddOns { get; set; }

        [JsonProperty(PropertyName = "addOnAttivabili")]
        public bool HasAvailableAddOns { get; set; }

        [JsonProperty(PropertyName = "counterDisabilitato")]
        public bool IsCounterDisabled { get; set; }

        [JsonProperty(PropertyName = "counterInfo")]
        public WidgetCounterInfoDto CounterInfo { get; set; }

        [JsonProperty(PropertyName = "channelType")]
        public string ChannelType { get; set; }
    }
}
