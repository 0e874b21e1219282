/*
 * Holds the help carousel: four video reference strings and a response whose items, each with a
 * title, description, video reference and order, are kept sorted by order.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Help
{
    public static class GetAppCarousel
    {
        public const string VIDEO_REFERENCE_YOUR_LINE = "your_line";
        public const string VIDEO_REFERENCE_ACTIVE_PROMOTIONS = "active_promotions";
        public const string VIDEO_REFERENCE_TRAFFIC_COSTS = "traffic_costs_detail";
        public const string VIDEO_REFERENCE_RECHARGE = "recharge";

        public class Request
        {
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            #region Attributes

            private System.Collections.Generic.IEnumerable<ResponseListElement> list;

            [JsonProperty("list")]
            public System.Collections.Generic.IEnumerable<ResponseListElement> List
            {
                get { return list; }

                // Sorting happens on assignment through OrderBy, which is deferred and stable.
                // Items with orders 3, 1, 2 come back as 1, 2, 3, ties keep their input order, and
                // each enumeration of List sorts again.
                set { list = System.Linq.Enumerable.OrderBy(value, e => e.Order); }
            }

            #endregion
        }


        public class ResponseListElement
        {
            [JsonProperty("titolo")]
            public string Title { get; set; }

            [JsonProperty("descrizione")]
            public string Description { get; set; }

            [JsonProperty("rif_video")]
            public string VideoReference { get; set; }

            [JsonProperty("ordine")]
            public int Order { get; set; }
        }
    }
}
