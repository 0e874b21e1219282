/*
 * Automatic recharge setup binding a credit card identifier, a phone number and an amount to JSON
 * keys.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    public class AutomaticRechargeSettings {
        [JsonProperty(PropertyName = "creditCardId")]
        public string CreditCardId { get; set; }

        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty(PropertyName = "amount")]
        public double Amount { get; set; }
    }
}
