/*
 * Splits the update into a QueryStringRequest with only the phone number and a BodyRequest with
 * phone number and contractId; no response type is declared.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class UpdateFastRecharge
    {
        public class QueryStringRequest:BaseRequest
        {

            /// Initialize the class with the request parameters
            /// <param name="phoneNumber">phone number entered by the user</param>
            public static QueryStringRequest Create(string phoneNumber)
            {
                return new QueryStringRequest
                {
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class BodyRequest : BaseRequest
        {

            [JsonProperty("contractId")]
            public string ContractId { get; set; }


            /// <summary>
            /// Neither value is altered; the phone number is set again here because the two request
            /// objects share no state.
            /// </summary>
            public static BodyRequest Create(string phoneNumber, string contractId)
            {

                return new BodyRequest() { 
                    PhoneNumber = phoneNumber,
                    ContractId = contractId
                };
            }
        }

    }
}
