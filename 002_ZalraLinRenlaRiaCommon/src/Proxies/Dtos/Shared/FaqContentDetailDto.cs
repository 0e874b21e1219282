/*
 * FAQ content made of a single text body, read from the "text" key.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class FaqContentDetailDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
