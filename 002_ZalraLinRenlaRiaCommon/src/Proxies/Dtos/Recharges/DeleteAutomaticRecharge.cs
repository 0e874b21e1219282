/*
 * Builds a request that names one contract by id as the query-string parameter contractId,
 * alongside the phone number from BaseRequest; the response adds nothing to EmptyResponse.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class DeleteAutomaticRecharge
    {
        public class Request:BaseRequest
        {

            /// <summary>
            /// Identificativo contratto dalla lista dei contratti associati al cliente
            /// </summary>
            [QueryStringParameter("contractId")]
            public string ContractId { get; set; }

            /// <summary>
            /// Both values are stored unchanged; the phone number is not stripped of spaces here.
            /// </summary>
            public static Request Create(string phoneNumber, string contractId)
            {
                return new Request {
                    PhoneNumber = phoneNumber,
                    ContractId = contractId
                };
            }
        }

        public class Response : EmptyResponse
        {
        }

    }
}
