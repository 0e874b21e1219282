/*
 * Pairs a request that carries only the phone number inherited from BaseRequest with a response
 * listing BalanceElement entries.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.TrafficCosts
{
    public static class GetBalance
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber) => new Request { PhoneNumber = phoneNumber };
        }

        public class Response : EmptyResponse
        {
            /// <summary>
            /// Filled from the JSON field listCrediti, and stays null if that field is absent.
            /// </summary>
            [JsonProperty(PropertyName = "listCrediti")]
            public IEnumerable<BalanceElement> List { get; set; }
        }
    }
}
