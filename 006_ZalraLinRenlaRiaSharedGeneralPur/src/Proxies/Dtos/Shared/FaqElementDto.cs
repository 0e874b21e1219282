/*
 * A node of an FAQ tree with a title, a description, a content type and optional child nodes. Its
 * content stays untyped until GetContent parses it into a DTO the caller picks.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class FaqElementDto
    {
        public const string CONTENT_TYPE_ACTION = "action";
        public const string CONTENT_TYPE_DETAIL = "detail";
        public const string CONTENT_TYPE_DETAIL_BY_PLATFORM = "details_by_platform";
        public const string CONTENT_TYPE_EXT_LINK = "ext_link";
        public const string CONTENT_TYPE_HEADER = "header";
        public const string CONTENT_TYPE_CHAT = "chat";

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "contentType")]
        public string ContentType { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        [JsonProperty(PropertyName = "children")]
        public FaqElementDto[] Children { get; set; }

        [JsonProperty(PropertyName = "content")]
        public object Content { get; set; }

        /// <summary>
        /// Turns the stored content back into JSON text and parses it as T. For example, content
        /// {"url":"x"} read with GetContent&lt;FaqContentExtLinkDto&gt;() yields Url "x". T is not
        /// checked against ContentType.
        /// </summary>
        public T GetContent<T>() where T : IFaqElementContentDto
        {
            if (this.Content == null)
            {
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(System.Convert.ToString(this.Content));
        }
    }
}
