/*
 * One platform's entry inside FaqContentDetailByPlatformDto, pairing a platform name with the text
 * shown for it.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class FaqContentDetailByPlatformItemDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "platformName")]
        public string PlatformName { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
