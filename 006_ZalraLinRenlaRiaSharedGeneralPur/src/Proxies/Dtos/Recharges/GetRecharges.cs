/*
 * Builds requests that switch on automatic and fast recharge for a phone number, each tied to a
 * contractId. The automatic request also sends the amount as "taglio" and the threshold as
 * "soglia", both as strings. The fast request sends only the contract.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class ActiveAutomaticRecharge
    {
        public class Request : BaseRequest
        {
            [JsonProperty("contractId")]
            public string ContractId { get; set; }
            
            [JsonProperty("taglio")]
            public string TopUpAmount { get; set; }
            
            [JsonProperty("soglia")]
            public string Threshold { get; set; }


            /// <summary>
            /// Every argument is stored as given; amount and threshold are not parsed, so their
            /// text format is left to the caller.
            /// </summary>
            public static Request Create(string phoneNumber, string contractId, string topUpAmount, string threshold)
            {
                return new Request { PhoneNumber = phoneNumber, ContractId = contractId, TopUpAmount = topUpAmount, Threshold = threshold };
            }
        }
    }

    public static class ActiveFastRecharge
    {
        public class Request : BaseRequest
        {
            [JsonProperty("contractId")]
            public string ContractId { get; set; }

            public static Request Create(string phoneNumber, string contractId)
            {
                return new Request { PhoneNumber = phoneNumber, ContractId = contractId};
            }
        }
    }
}
