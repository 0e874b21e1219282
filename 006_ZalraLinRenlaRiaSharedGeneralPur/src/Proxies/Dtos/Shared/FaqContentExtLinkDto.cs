/*
 * FAQ content that carries one URL, read from the key url.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class FaqContentExtLinkDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
    }
}
