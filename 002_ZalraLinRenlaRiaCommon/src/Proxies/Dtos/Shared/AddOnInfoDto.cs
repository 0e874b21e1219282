/*
 * Json.NET model of an add-on's usage: identifier, type, description, active quantity, used and
 * total amounts, and per-unit cost, all amounts as plain doubles.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    public class AddOnInfoDto {
        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "activeQuantity")]
        public int ActiveQuantity { get; set; }

        [JsonProperty(PropertyName = "usedAmount")]
        public double UsedAmount { get; set; }

        [JsonProperty(PropertyName = "totalAmount")]
        public double TotalAmount { get; set; }

        /// <summary>
        /// Here the cost key is a number bound to SingleCost, unlike the AmountInfoDto cost used in
        /// the other add-on models.
        /// </summary>
        [JsonProperty(PropertyName = "cost")]
        public double SingleCost { get; set; }
    }
}
