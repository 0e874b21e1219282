/*
 * Empty request and a response whose list setter stores carousel elements ordered by their ordine
 * value, so readers see them sorted whatever order the JSON held.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Help
{
    public static class GetAppCarousel
    {
        public class Request
        {
        }

        public class Response: EmptyResponse
        {
            private IEnumerable<ResponseListElement> list;
            [JsonProperty(PropertyName = "list")]
            public IEnumerable<ResponseListElement> List
            {
                get { return list; }
                // OrderBy is deferred and stable: the stored value re-sorts on each enumeration,
                // orders 3,1,2 come out as 1,2,3, and ties keep their input order; the setter
                // expects a non-null sequence, since OrderBy throws on null.
                set { list = value.OrderBy(e => e.Order); }
            }
        }

        public class ResponseListElement
        {
            [JsonProperty(PropertyName = "titolo")]
            public String Title { get; set; }

            [JsonProperty(PropertyName = "descrizione")]
            public String Description { get; set; }

            [JsonProperty(PropertyName = "rif_video")]
            public String VideoRef { get; set; }

            [JsonProperty(PropertyName = "ordine")]
            public int Order { get; set; }
        }
    }
}
