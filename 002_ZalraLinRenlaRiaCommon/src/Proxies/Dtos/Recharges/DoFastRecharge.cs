/*
 * Builds a fast-recharge request with a contract id and an amount, and reuses RechargeResultDto as
 * its response shape.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class DoFastRecharge
    {
        public class Request : BaseRequest
        {
            [JsonProperty("contractId")]
            public string ContractId { get; set; }


            /// <summary>
            /// The property is RechargeAmount but the JSON key is amount, the same key the other
            /// recharge requests use.
            /// </summary>
            [JsonProperty("amount")]
            public string RechargeAmount { get; set; }

            public static Request Create(string phoneNumber, string contractId, string RechargeAmount)
            {
                // Spaces are removed from the phone number and it is trimmed before it is stored;
                // a null phone number throws.
                return new Request()
                {
                    PhoneNumber = phoneNumber.Replace(" ", string.Empty).Trim(),
                    ContractId = contractId,
                    RechargeAmount = RechargeAmount
                };
            }
        }

        public class Response : RechargeResultDto
        {
        
        }

    
    }
}
