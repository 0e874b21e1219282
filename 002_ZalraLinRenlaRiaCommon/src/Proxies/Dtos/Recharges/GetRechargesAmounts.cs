/*
 * Builds a query-string request for recharge amounts by phone number and optional threshold, and a
 * response holding two RechargeAmountDto lists: tagliRicarica into List and soglie into
 * ListThreshold.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class GetRechargesAmounts
    {

        public class Request
        {

            /// <summary>
            /// Recupero solo i tagli disponibili per threshold
            /// </summary>
            [QueryStringParameter("threshold")]
            public string Threshold { get; set; }

            [QueryStringParameter("phoneNumber")]
            public string PhoneNumber { get; set; }


            /// <summary>
            /// When threshold is omitted it is an empty string, not null, so Create("333") yields
            /// Threshold ""; the phone number is stored without stripping spaces.
            /// </summary>
            public static Request Create(string phoneNumber, string threshold = "")
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    Threshold = threshold,
                };
            }
        }


        public class Response : EmptyResponse,IRenlaRiaResponse
        {

            [JsonProperty(PropertyName = "tagliRicarica")]
            public IEnumerable<RechargeAmountDto> List { get; set; }


            [JsonProperty(PropertyName = "soglie")]
            public IEnumerable<RechargeAmountDto> ListThreshold { get; set; }

        }



    }
}
