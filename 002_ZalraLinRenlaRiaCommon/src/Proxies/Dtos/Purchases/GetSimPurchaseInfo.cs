/*
 * Pairs a typed SIM purchase request with a response that carries a url, a limit flag with its
 * value, and a SharingInfoDto. Create checks the type before building the request.
 */
using Newtonsoft.Json;
using System.Linq;

using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Purchases
{
    public static class GetSimPurchaseInfo
    {
        public class Request
        {
            [QueryStringParameter("type")]
            public string Type { get; set; }

            public static Request Create(string type)
            {
  
                    // Ordinal, case-sensitive membership test against the three accepted literals.
                    // A type of "NEW_SIM" or null fails and throws InvalidOperationException with
                    // the rejected value in the message, while "sim_portability" passes.
                    if (!new string[] { "new_sim" ,"new_sim_data","sim_portability"}.Contains(type))
                        throw new System.InvalidOperationException($"[GetSimPurchaseInfo.Request] Cannot use type {type}.");

                return new Request
                {
                    Type = type
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("limitExceeded")]
            public bool IsLimitExceeded { get; set; }

            [JsonProperty("limitValue")]
            public int LimitValue { get; set; }

            [JsonProperty("sharingInfo")]
            public SharingInfoDto SharingInfo { get; set; }
        }
    }
}
