/*
 * Holds one labelled balance entry whose amount is a nested value-and-currency object.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class BalanceElement
    {
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "label")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "value")]
        public AmountInfoDto Value { get; set; }

        [JsonIgnore]
        public string AmountValue => Value?.Value;

        [JsonIgnore]
        public string AmountCurrency => Value?.Currency;

        /// <summary>
        /// Concatenates with no separator, so value "5" and currency "EUR" give "5EUR"; when Value
        /// is null both parts are null and the result is an empty string.
        /// </summary>
        [JsonIgnore]
        public string Amount => AmountValue + AmountCurrency;
    }
}
