/*
 * Splits the update into a QueryStringRequest holding just the phone number and a BodyRequest
 * holding phone number, contract id, taglio and soglia; no response type is declared.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class UpdateAutomaticRecharge
    {
        /// <summary>
        /// Carries no fields of its own, so the phone number has to be passed to both Create
        /// methods.
        /// </summary>
        public class QueryStringRequest : BaseRequest
        {
            public static QueryStringRequest Create(string phoneNumber)
            {
                return new QueryStringRequest
                {
                    PhoneNumber = phoneNumber,
                };
            }
        }

        public class BodyRequest: BaseRequest
        {

            [JsonProperty("contractId")]
            public string ContractId { get; set; }

            [JsonProperty("taglio")]
            public string RechargeAmount { get; set; }

            [JsonProperty("soglia")]
            public string Threshold { get; set; }

            /// <summary>
            /// All four values are stored unchanged; RechargeAmount goes out as taglio and
            /// threshold as soglia, all as strings.
            /// </summary>
            public static BodyRequest Create(string phoneNumber, string contractId, string RechargeAmount, string threshold)
            {

                return new BodyRequest() {
                    PhoneNumber = phoneNumber,
                    ContractId = contractId,
                    RechargeAmount = RechargeAmount,
                    Threshold = threshold
                };
            }
        }

    }
}
