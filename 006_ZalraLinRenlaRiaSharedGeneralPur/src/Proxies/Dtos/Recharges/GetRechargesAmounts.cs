/*
 * Queries the selectable recharge amounts and thresholds for a phone number, sending both values
 * as query-string parameters. Response reads "tagliRicarica" into List and "soglie" into
 * ListThreshold, both as RechargeAmountDto sequences.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class GetRechargesAmounts
    {
        public class Request
        {
            [QueryStringParameter("threshold")]
            public string Threshold { get; set; }

            [QueryStringParameter("phoneNumber")]
            public string PhoneNumber { get; set; }

            /// <summary>
            /// Omitting threshold stores an empty string, not null.
            /// </summary>
            public static Request Create(string phoneNumber, string threshold = "")
            {
                return new Request { PhoneNumber = phoneNumber, Threshold = threshold };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "tagliRicarica")]
            public IEnumerable<RechargeAmountDto> List { get; set; }

            [JsonProperty(PropertyName = "soglie")]
            public IEnumerable<RechargeAmountDto> ListThreshold { get; set; }
        }
    }
}
