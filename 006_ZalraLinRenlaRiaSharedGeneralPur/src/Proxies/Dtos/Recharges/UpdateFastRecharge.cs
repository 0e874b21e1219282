/*
 * Follows the same split as UpdateAutomaticRecharge: QueryStringRequest carries only the phone
 * number, and BodyRequest repeats it alongside the contractId.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class UpdateFastRecharge
    {
        public class QueryStringRequest:BaseRequest
        {
            public static QueryStringRequest Create(string phoneNumber)
            {
                return new QueryStringRequest
                {
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class BodyRequest:BaseRequest
        {
            [JsonProperty("contractId")]
            public string ContractId { get; set; }

            /// <summary>
            /// Both values are stored as given, so unlike in DoFastRecharge the phone number keeps
            /// any spaces.
            /// </summary>
            public static BodyRequest Create(string phoneNumber, string contractId)
            {
                return new BodyRequest
                {
                    PhoneNumber = phoneNumber, ContractId = contractId
                   
                };
            }
        }
    }
}
