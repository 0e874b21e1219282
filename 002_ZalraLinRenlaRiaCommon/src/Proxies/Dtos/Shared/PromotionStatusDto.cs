/*
 * Three independent status flags for a promotion, read from Italian keys; each defaults to false
 * and nothing here keeps them consistent.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class PromotionStatusDto
    {
        [JsonProperty(PropertyName = "attivaSospesa")]
        public bool IsSuspend { get; set; }

        [JsonProperty(PropertyName = "attiva")]
        public bool IsActive { get; set; }

        [JsonProperty(PropertyName = "attivabile")]
        public bool IsActivable { get; set; }
    }
}
