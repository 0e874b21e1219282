/*
 * Base JSON shape for a titled, described advertising entry whose type string tells entries apart.
 * A subclass adds a promotion id.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class AdvertisingElementDto
    {
        /// <summary>
        /// Only subclasses can see these values. Nothing in the code shown sets Type from them or
        /// compares Type against them.
        /// </summary>
        protected const string TYPE_AUTOMATIC_RECHARGE = "automatic_recharge";
        protected const string TYPE_PROMOTION = "promotion";

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }

    public class AdvertisingPromotionElementDto
        : AdvertisingElementDto
    {
        [JsonProperty("promoId")]
        public string PromotionId { get; set; }
    }
}
