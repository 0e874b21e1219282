/*
 * Shapes a pop-up's content as it arrives in JSON: a title, a description, a checkbox label and an
 * array of external links, each a label and url pair. Other DTOs reuse its Response by inheriting
 * it, so changes here reach them too.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.GenericPopUp
{
    public static class GenericPopUpDto
    {
        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty("linkEsterni")]
            public ExternalLink[] ExternalLinks { get; set; }

            [JsonProperty("titolo")]
            public string Title { get; set; }

            [JsonProperty("descrizione")]
            public string Description { get; set; }

            [JsonProperty("labelCheckBox")]
            public string LabelCheckBox { get; set; }
        }

        public class ExternalLink
        {
            [JsonProperty("label")]
            public string Label { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }
        }
    }
}
