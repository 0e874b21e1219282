using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class DeleteFastRecharge
    {
        /// <summary>
        /// This mirrors DeleteAutomaticRecharge: PhoneNumber comes from BaseRequest and contractId
        /// is a query string parameter.
        /// </summary>
        public class Request : BaseRequest
        {

            /// <summary>
            /// Identificativo contratto dalla lista dei contratti associati al cliente
            /// </summary>
            [QueryStringParameter("contractId")]
            public string ContractId { get; set; }

            /// <summary>
            /// Delete a FastRecharge
            /// </summary>
            /// <param name="phoneNumber"></param>
            /// <param name="contractId">Identificativo contratto dalla lista dei contratti associati al cliente</param>
            public static Request Create(string phoneNumber, string contractId)
            {
                // Values are stored as given. Unlike DoFastRecharge, spaces in the phone number
                // are not removed.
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
