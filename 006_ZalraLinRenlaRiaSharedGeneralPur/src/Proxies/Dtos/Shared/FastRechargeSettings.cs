using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    /// <summary>
    /// Rappresenta un oggetto contenente i dati di una ricarica rapida.
    /// </summary>
    public class FastRechargeSettings
    {
        /// <summary>
        /// Carries the same phone number and card id pair as the automatic recharge settings, but
        /// no amount.
        /// </summary>
        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty(PropertyName = "creditCardId")]
        public string CreditCardId { get; set; }
    }
}
