using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    /// <summary>
    /// Rappresenta una promozione disponibile.
    /// </summary>
    public class AvailablePromotionDto : PromotionDto
    {
        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se la promozione è incompatibile con
        /// altre promozioni già acquistate.
        /// </summary>
        [JsonProperty(PropertyName = "incompatiblePromo")]
        public bool HasIncompatiblePromos { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se la promozione è incompatibile con
        /// il piano tariffario attualmente attivo.
        /// </summary>
        [JsonProperty(PropertyName = "incompatiblePianotariffario")]
        public bool HasIncompatibleTariffPlan { get; set; }

        /// <summary>
        /// Restituisce o imposta un elenco di oggetti che rappresentano le promozioni
        /// incompatibili già acquistate.
        /// </summary>
        [JsonProperty(PropertyName = "incompatiblePromos")]
        public IncompatiblePromoDto[] IncompatiblePromos { get; set; }

        /// <summary>
        /// Restituisce o imposta un ogggetto che rappresenta il costo di attivazione applicato al momento
        /// dell'acquisto della promozione.
        /// </summary>
        [JsonProperty(PropertyName = "activationCost")]
        public virtual AmountInfoDto ActivationCost { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se è presente un costo di attivazione
        /// da mostrare al momento dell'acquisto.
        /// </summary>
        [JsonProperty(PropertyName = "showActivationCost")]
        public virtual bool ShowActivationCost { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se è una promo di tipo standard
        /// quindi riferita al formato TypePromoStandard.
        /// </summary>
        [JsonProperty(PropertyName = "typePromoStandard")]
        public virtual bool TypePromoStandard { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se è una promo di tipo add-on viviBici.
        /// </summary>
        [JsonProperty(PropertyName = "typeAddonViviBici")]
        public virtual bool TypeAddonVivibici { get; set; }
    }
}
