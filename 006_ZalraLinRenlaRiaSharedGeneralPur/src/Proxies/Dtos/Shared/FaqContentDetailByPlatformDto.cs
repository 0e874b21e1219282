/*
 * FAQ content holding a description and a list of per-platform text entries. Both the container
 * and each entry implement IFaqElementContentDto, so either can be read through
 * FaqElementDto.GetContent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class FaqContentDetailByPlatformDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Null when the JSON has no items key.
        /// </summary>
        [JsonProperty(PropertyName = "items")]
        public IEnumerable<FaqContentDetailByPlatformItemDto> Items { get; set; }
    }

    public class FaqContentDetailByPlatformItemDto : IFaqElementContentDto
    {
        [JsonProperty(PropertyName = "platformName")]
        public string PlatformName { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
