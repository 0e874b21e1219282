/*
 * Maps one card from JSON, whose fields numeroCarta, scadenza, circuito and intestatario land in
 * Code, Expiration, Circuit and Accountholder, next to contractId.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class CreditCardDto
    {
        [JsonProperty(PropertyName = "contractId")]
        public string ContractId { get; set; }

        [JsonProperty(PropertyName = "numeroCarta")]
        public string Code { get; set; }

        /// <summary>
        /// Expiration is kept as text and is never parsed into a date here.
        /// </summary>
        [JsonProperty(PropertyName = "scadenza")]
        public string Expiration { get; set; }

        [JsonProperty(PropertyName = "circuito")]
        public string Circuit { get; set; }

        [JsonProperty(PropertyName = "intestatario")]
        public string Accountholder { get; set; }
    }
}
