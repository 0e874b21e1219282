/*
 * Pairs a phone number with a credit card id, both read as strings.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class FastRechargeSettings
    {
        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty(PropertyName = "creditCardId")]
        public string CreditCardId { get; set; }
    }
}
