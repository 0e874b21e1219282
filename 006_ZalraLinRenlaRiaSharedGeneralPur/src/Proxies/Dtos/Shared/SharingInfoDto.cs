/*
 * Sharing text for a promotion or a tariff plan: a subject, a description and a flag saying
 * whether sharing is enabled.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class SharingInfoDto
    {
        [JsonProperty(PropertyName = "subject")]
        public string Subject { get; set; }
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }
        [JsonProperty(PropertyName = "enabled")]
        public bool Enabled { get; set; }
    }
}
