/*
 * A recharge choice: a formatted amount as Label and a plain string Value.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class RechargeAmountDto {
        [JsonProperty(PropertyName = "label")]
        public AmountInfoDto Label { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
