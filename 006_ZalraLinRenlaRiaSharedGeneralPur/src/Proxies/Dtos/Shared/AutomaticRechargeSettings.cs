using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    /// <summary>
    /// Rappresenta un oggetto contenente i dati di una ricarica automatica.
    /// </summary>
    public class AutomaticRechargeSettings
    {
        [JsonProperty(PropertyName = "creditCardId")]
        public string CreditCardId { get; set; }

        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Amount is a double, and no range, sign or currency is checked here.
        /// </summary>
        [JsonProperty(PropertyName = "amount")]
        public double Amount { get; set; }
    }
}
