/*
 * Advertising item with title, description and type, plus a subclass that adds the promoId of a
 * promoted offer.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    public class AdvertisingElementDto {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Protected type values that subclasses can compare Type against.
        /// </summary>
        protected const string TYPE_AUTOMATIC_RECHARGE = "automatic_recharge";
        protected const string TYPE_PROMOTION = "promotion";
    }

    public class AdvertisingPromotionElementDto : AdvertisingElementDto {
        [JsonProperty("promoId")]
        public string PromotionId { get; set; }
    }
}
