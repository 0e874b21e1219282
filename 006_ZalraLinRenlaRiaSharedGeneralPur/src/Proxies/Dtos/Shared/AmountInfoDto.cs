/*
 * A money amount whose value, currency and occurrence are all kept as strings, so deserialization
 * does no parsing or rounding.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class AmountInfoDto
    {
        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("occurrence")]
        public string Occurrence { get; set; }
    }
}
