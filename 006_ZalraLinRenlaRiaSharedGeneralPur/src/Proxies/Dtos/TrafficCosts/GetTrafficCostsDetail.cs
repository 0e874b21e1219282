/*
 * Request and response for a tabular traffic-cost detail: the request is the phone number plus
 * date range, and the response returns column titles and rows of cell strings.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TrafficCosts
{
    public static class GetTrafficCostsDetail
    {
        public class Request : IntervalDateRequest
        {
            public static Request Create(string phoneNumber, DateTime startDate, DateTime endDate) => new Request
            {
                PhoneNumber = phoneNumber,
                EndDate = endDate,
                StartDate = startDate
            };
        }

        public class Response : EmptyResponse
        {
            /// <summary>
            /// Read from titles; each entry gives a column caption and its width.
            /// </summary>
            [JsonProperty(PropertyName = "titles")]
            public IEnumerable<ResponseHeader> Headers { get; set; }

            [JsonProperty(PropertyName = "listDetails")]
            public IEnumerable<ResponseRow> Rows { get; set; }
        }

        /// <summary>
        /// One column title with its width as a percentage, a double taken from widthPercentage.
        /// </summary>
        public class ResponseHeader
        {
            [JsonProperty(PropertyName = "value")]
            public string Value { get; set; }

            [JsonProperty(PropertyName = "widthPercentage")]
            public double WidthPercentage { get; set; }
        }

        public class ResponseRow
        {
            /// <summary>
            /// Cell texts of one row, read from the details JSON field.
            /// </summary>
            [JsonProperty(PropertyName = "details")]
            public string[] Details { get; set; }
        }
    }
}
