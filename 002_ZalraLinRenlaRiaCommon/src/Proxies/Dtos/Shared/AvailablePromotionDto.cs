/*
 * Carries a promotion the user could activate. It adds to the base promotion fields flags and
 * names of conflicting promotions, an activation cost with a visibility flag, and a promotion kind
 * read from a raw string and exposed as an enum through Type.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class AvailablePromotionDto : PromotionDto
    {
        [JsonProperty(PropertyName = "incompatiblePromo")]
        public bool HasIncompatiblePromos { get; set; }

        [JsonProperty(PropertyName = "incompatiblePianotariffario")]
		public bool HasIncompatibleTariffPlan { get; set; }

		[JsonProperty(PropertyName = "incompatiblePromos")]
		public IncompatiblePromoDto[] IncompatiblePromos { get; set; }

        [JsonProperty(PropertyName = "activationCost")]
        public virtual AmountInfoDto ActivationCost { get; set; }

        [JsonProperty(PropertyName = "showActivationCost")]
        public virtual bool ShowActivationCost { get; set; }

        /// <summary>
        /// Private, yet the JsonProperty attribute makes Newtonsoft.Json fill it during
        /// deserialization; it is read only by Type.
        /// </summary>
        [JsonProperty(PropertyName = "typePromotion")]
        private string TypePromotion { get; set; }

        [JsonIgnore]
        public TypePromoEnum Type => GetPromoTypeEnum(TypePromotion);

        private TypePromoEnum GetPromoTypeEnum(string typeString)
        {
            switch (typeString)
            {
                case "typePromoAddOnViviBici":
                    return TypePromoEnum.ADD_ON_VIVIBICI;
                case "typePromoAddOnGigaSpesa":
                    return TypePromoEnum.ADD_ON_GIGASPESA;
                case "typePromoStandard":
                    return TypePromoEnum.STANDARD;
                // Any other string, null included, also maps to STANDARD, so an unrecognized kind
                // from the service is treated as a standard promotion.
                default:
                    return TypePromoEnum.STANDARD;
            }
        }
	}
}
