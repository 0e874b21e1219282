/*
 * Describes a saved payment card tied to a contract; the JSON keys are Italian and the properties
 * rename them, so Code reads numeroCarta and Expiration reads scadenza.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class CreditCardDto
    {
        [JsonProperty(PropertyName = "contractId")]
        public string ContractId { get; set; }

        [JsonProperty(PropertyName = "numeroCarta")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "scadenza")]
        public string Expiration { get; set; }

        [JsonProperty(PropertyName = "circuito")]
        public string Circuit { get; set; }

        [JsonProperty(PropertyName = "intestatario")]
        public string Accountholder { get; set; }

        /// <summary>
        /// Read from the brandPayPal key; a missing key leaves it false.
        /// </summary>
        [JsonProperty(PropertyName = "brandPayPal")]
        public bool IsPayPal { get; set; }
    }
}
