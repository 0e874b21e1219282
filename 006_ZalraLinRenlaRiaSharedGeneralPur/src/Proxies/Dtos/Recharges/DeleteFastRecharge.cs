/*
 * Pairs a request and a response DTO for removing a fast recharge. Request adds a contract id,
 * tagged as the contractId query-string parameter, to the phone number it inherits from
 * BaseRequest. Response adds nothing to EmptyResponse.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class DeleteFastRecharge
    {
        public class Request
            : BaseRequest
        {
            [QueryStringParameter("contractId")]
            public string ContractId { get; set; }

            /// <summary>
            /// Fills both fields in one call. No argument is checked, so a null or empty contract
            /// id is passed on unchanged.
            /// </summary>
            public static Request Create(string phoneNumber, string contractId)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber,
                    ContractId = contractId
                };
            }
        }

        public class Response
            : EmptyResponse
        { }
    }
}
