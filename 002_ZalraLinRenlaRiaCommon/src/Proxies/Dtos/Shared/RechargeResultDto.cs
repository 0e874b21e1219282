/*
 * The outcome of a recharge, built on EmptyResponse: amount, phone, contract, success flag and
 * message, plus titled sections of promotions and of an automatic recharge offer, with flags
 * saying whether to show them.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using System.Collections.Generic;
    using Newtonsoft.Json;

    public class RechargeResultDto : EmptyResponse
    {
        [JsonProperty("importo")]
        public AmountInfoDto Amount { get; set; }

        /// <summary>
        /// Overrides the base PhoneNumber so that in this response it is read from the "telefono"
        /// key.
        /// </summary>
        [JsonProperty("telefono")]
        public override string PhoneNumber { get; set; }

        [JsonProperty("contractId")]
        public string ContractId { get; set; }

        [JsonProperty("promosAttivabiliTitle")]
        public string PromotionsTitle { get; set; }

        [JsonProperty("promosAttivabili")]
        public IEnumerable<AdvertisingPromotionElementDto> Promotions { get; set; }

        [JsonProperty("rechargesSectionTitle")]
        public string RechargesSectionTitle { get; set; }

        [JsonProperty("autoricarica")]
        public AdvertisingPromotionElementDto AutomaticRecharge { get; set; }

        /// <summary>
        /// These lower-case properties keep their JSON names; each bool defaults to false when its
        /// key is missing.
        /// </summary>
        [JsonProperty("ricaricaFacileAttivabile")]
        public bool ricaricaFacileAttivabile { get; set; }

        [JsonProperty("successRicarica")]
        public bool successRicarica { get; set; }

        [JsonProperty("showListaPromoAttivabili")]
        public bool showListaPromoAttivabili { get; set; }

        [JsonProperty("showSezioneRicaricaAutomatica")]
        public bool showSezioneRicaricaAutomatica { get; set; }

        [JsonProperty("messageTitle")]
        public string messageTitle { get; set; }

        [JsonProperty("messageDescription")]
        public string messageDescription { get; set; }

        [JsonProperty("tokenId")]
        public string tokenId { get; set; }

        /// <summary>
        /// Read from the panCarta key as an opaque string.
        /// </summary>
        [JsonProperty("panCarta")]
        public string CardPan { get; set; }
    }
}
