/*
 * Response to a recharge call. It carries the amount, the phone number, the contract id,
 * promotions that can be activated with their title, an automatic-recharge entry, a credit card, a
 * flag and a token id.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class RechargeResultDto : EmptyResponse
    {
        [JsonProperty("importo")]
        public AmountInfoDto Amount { get; set; }

        /// <summary>
        /// Overrides the inherited PhoneNumber so that this response reads it from the key
        /// telefono.
        /// </summary>
        [JsonProperty("telefono")]
        public override string PhoneNumber { get; set; }

        [JsonProperty("contractId")]
        public string ContractId { get; set; }

        [JsonProperty("promosAttivabiliTitle")]
        public string PromotionsTitle { get; set; }

        /// <summary>
        /// Elements are read as AdvertisingPromotionElementDto, so each one can carry a promoId.
        /// </summary>
        [JsonProperty("promosAttivabili")]
        public IEnumerable<AdvertisingPromotionElementDto> Promotions { get; set; }

        [JsonProperty("rechargesSectionTitle")]
        public string RechargesSectionTitle { get; set; }

        [JsonProperty("autoricarica")]
        public AdvertisingElementDto AutomaticRecharge { get; set; }

        [JsonProperty("creditCard")]
        public CreditCardDto CartaCredito { get; set; }

        [JsonProperty("ricaricaFacileAttivabile")]
        public bool ricaricaFacileAttivabile { get; set; }

        [JsonProperty("tokenId")]
        public string tokenId { get; set; }
    }
}
