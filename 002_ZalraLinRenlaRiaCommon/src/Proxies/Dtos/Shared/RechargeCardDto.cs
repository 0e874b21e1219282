/*
 * A saved recharge card as returned by the service, keeping the Italian JSON key names as property
 * names.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class RechargeCardDto
    {
        [JsonProperty(PropertyName = "numeroCarta")]
        public string NumeroCarta { get; set; }

        [JsonProperty(PropertyName = "circuito")]
        public string Circuito { get; set; }

        [JsonProperty(PropertyName = "scadenza")]
        public string Scadenza { get; set; }

        [JsonProperty(PropertyName = "contractId")]
        public string ContractId { get; set; }

        /// <summary>
        /// ServizioCit and ServizioMit are independent flags read as given; each is false when
        /// absent.
        /// </summary>
        [JsonProperty(PropertyName = "servizioCit")]
        public bool ServizioCit { get; set; }

        [JsonProperty(PropertyName = "servizioMit")]
        public bool ServizioMit { get; set; }

        /// <summary>
        /// Same brandPayPal key as CreditCardDto.IsPayPal.
        /// </summary>
        [JsonProperty(PropertyName = "brandPayPal")]
        public bool IsPayPal { get; set; }
    }
}
