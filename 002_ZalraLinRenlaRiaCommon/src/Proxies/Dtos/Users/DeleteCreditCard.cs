/*
 * Identifies the credit card to delete by contract id, tagged for the query string, and expects a
 * response with no fields of its own.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class DeleteCreditCard
    {
        public class Request
        {
            [QueryStringParameter("contractId")]
            public string ContractId { get; set; }

            public static Request Create(string contractId) => new Request
            {
                ContractId = contractId,
            };
        }

        public class Response : EmptyResponse { }
    }
}
