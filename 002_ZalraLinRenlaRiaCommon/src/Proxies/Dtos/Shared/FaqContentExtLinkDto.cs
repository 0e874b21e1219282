/*
 * FAQ content that points to an outside link, read from the "url" key.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class FaqContentExtLinkDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "url")]
        public string Url { get; set; }
    }
}
