/*
 * Describes a request with only BaseRequest fields and a response reading listaCarte as
 * RechargeCardDto entries plus a separate token string.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class GetRechargeCreditCards
    {

        public class Request : BaseRequest
        {

        }

        public class Response : EmptyResponse,IRenlaRiaResponse
        {

            [JsonProperty(PropertyName = "listaCarte")]
            public IEnumerable<RechargeCardDto> ListaCarte { get; set; }

            /// <summary>
            /// Sits beside the card list, not inside each card entry.
            /// </summary>
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }
           
        }



    }
}
