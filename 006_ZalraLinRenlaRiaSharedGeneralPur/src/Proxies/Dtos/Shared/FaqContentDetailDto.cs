/*
 * FAQ content made of one block of text under the key text.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class FaqContentDetailDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
