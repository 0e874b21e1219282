/*
 * A selectable recharge amount. Label holds a full amount object, while Value is a plain string.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class RechargeAmountDto
    {
        [JsonProperty(PropertyName="label")]
        public AmountInfoDto Label { get; set; }
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }
    }
}
