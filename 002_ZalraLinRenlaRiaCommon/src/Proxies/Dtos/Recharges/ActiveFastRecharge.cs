/*
 * Builds a request that sends a contract id as the JSON key contractId next to the phone number
 * held by BaseRequest; no response type is declared here.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class ActiveFastRecharge
    {
        public class Request : BaseRequest
        {
            [JsonProperty("contractId")]
            public string ContractId { get; set; }

            public static Request Create(string phoneNumber, string contractId)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    ContractId = contractId
                };
            }
        }

    }
}
