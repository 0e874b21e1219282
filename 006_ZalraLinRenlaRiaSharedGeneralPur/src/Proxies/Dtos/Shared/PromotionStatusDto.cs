/*
 * Three status flags for a promotion, mapped from the keys attivaSospesa, attiva and attivabile. A
 * missing key leaves its flag false.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class PromotionStatusDto
    {
        [JsonProperty(PropertyName ="attivaSospesa")]
        public bool IsSuspend { get; set; }

        [JsonProperty(PropertyName = "attiva")]
        public bool IsActive { get; set; }

        [JsonProperty(PropertyName = "attivabile")]
        public bool IsActivable { get; set; }
    }
}
