/*
 * The request is built through Create, which admits only three type values; the response carries a
 * url, a limit flag and value, and sharing info.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Purchases
{
    public static class GetSimPurchaseInfo
    {
        public class Request
        {
            /// <summary>
            /// Sent as the type query-string parameter, not as a JSON property.
            /// </summary>
            [QueryStringParameter("type")]
            public String Type { get; set; }

            public static Request Create(string type)
            {
                // Exact, case-sensitive membership test: new_sim passes, while New_Sim, null or
                // any other value throws InvalidOperationException; assigning Type directly skips
                // this check.
                if (!(new String[] { "new_sim", "new_sim_data", "sim_portability" }).Contains(type))
                    throw new InvalidOperationException($"[GetSimPurchaseInfo.Request] Cannot use type {type}.");

                return new Request
                {
                    Type = type
                };
            }
        }

        public class Response: EmptyResponse
        {
            [JsonProperty("url")]
            public String Url { get; set; }

            [JsonProperty("limitExceeded")]
            public bool IsLimitExceeded { get; set; }

            [JsonProperty("limitValue")]
            public int LimitValue { get; set; }

            [JsonProperty("sharingInfo")]
            public SharingInfoDto SharingInfo { get; set; }
        }
    }
}
