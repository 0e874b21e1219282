using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    /// <summary>
    /// Rappresenta l'elenco di indicatori che indicano quali pulsanti mostrare nel dettaglio promozioni attive.
    /// </summary>
    public class ActivePromotionButtonsDto
    {
        /// <summary>
        /// Restituisce o imposta un valore che indica se mostrare il pulsante "Disattiva la promozione".
        /// </summary>
        [JsonProperty(PropertyName = "showDeactivation")]
        public bool ShowDeactivation { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che indica se mostrare il pulsante "Aggiungi pacchetto".
        /// </summary>
        [JsonProperty(PropertyName = "showAddOns")]
        public bool ShowAddOns { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che indica se mostrare il pulsante "Rinnova ora".
        /// </summary>
        [JsonProperty(PropertyName = "showRenews")]
        public bool ShowRenewsNow { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che indica se mostrare il pulsante "Altre promozioni".
        /// </summary>
        [JsonProperty(PropertyName = "showOthersPromo")]
        public bool ShowOthersPromo { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che indica se mostrare il link "Promo inclusa".
        /// </summary>
        [JsonProperty(PropertyName = "showPromoDetail")]
        public bool ShowPromoDetail { get; set; }
    }
}
