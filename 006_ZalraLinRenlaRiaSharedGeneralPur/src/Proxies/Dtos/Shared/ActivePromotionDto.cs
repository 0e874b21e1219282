using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    /// <summary>
    /// Rappresenta una promozione attiva.
    /// </summary>
    public class ActivePromotionDto : PromotionDto
    {
        /// <summary>
        /// Raw flag as received. JsonIgnore keeps this public field out of the JSON, so only the
        /// "hasCost" property is read and written.
        /// </summary>
        [JsonIgnore]
        public bool hasCost = false;

        /// <summary>
        /// Restituisce o imposta l'identificativo.
        /// </summary>
        [JsonProperty(PropertyName = "promotionId")]
        public override string Id { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se è presente un costo.
        /// </summary>
        [JsonProperty(PropertyName = "hasCost")]
        public bool HasCost {
            // True only when the flag is set and Cost has a non-blank Value. For example, a flag
            // of true with a Cost.Value of "  " gives false.
            get {
                if (hasCost && Cost != null)
                    return !string.IsNullOrWhiteSpace(Cost.Value);

                // Reached when the flag is false or Cost is null.
                return false;
            }
            set {
                // Stores the flag unchanged, so HasCost can still read back false if Cost is
                // missing or blank.
                hasCost = value;
            }
        }

        /// <summary>
        /// Restituisce o imposta un array di etichette e valori associati, che rappresenta l'elenco dei costi
        /// da applicare per ogni minuto/SMS/internet/etc.
        /// </summary>
        [JsonProperty(PropertyName = "rows")]
        public override LabelValueItemDto[] Tariffs { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore booleano che indica se è possibile mostrare un box contenente
        /// la lista dei costi per minuto/SMS/internet/ecc.
        /// </summary>
        [JsonProperty(PropertyName = "hasRows")]
        public bool HasRows { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che rappresenta la data di attivazione.
        /// </summary>
        [JsonProperty(PropertyName = "activationDate")]
        public string ActivationDate { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che rappresenta la data di rinnovo.
        /// </summary>
        [JsonProperty(PropertyName = "renewDate")]
        public string RenewDate { get; set; }

        /// <summary>
        /// Restituisce o imposta un valore che rappresenta la data di scadenza.
        /// </summary>
        [JsonProperty(PropertyName = "expirationDate")]
        public string ExpirationDate { get; set; }

        /// <summary>
        /// Restituisce o imposta un array di etichette di stato, da mettere in coda alla visualizzazione
        /// delle informazioni del contatore.
        /// </summary>
        [JsonProperty(PropertyName = "footerStatusLabel")]
        public string[] FooterStatusLabel { get; set; }
    }
}
