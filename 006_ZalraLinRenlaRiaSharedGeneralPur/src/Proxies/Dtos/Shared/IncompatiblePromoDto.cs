/*
 * Holds only the name of a promotion, read from the key name.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class IncompatiblePromoDto
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
