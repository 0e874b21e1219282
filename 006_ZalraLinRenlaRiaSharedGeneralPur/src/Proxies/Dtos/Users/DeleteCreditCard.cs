/*
 * The request carries only a contract id marked with QueryStringParameter and does not extend
 * BaseRequest; the response adds nothing to EmptyResponse.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class DeleteCreditCard
    {
        public class Request
        {
            [QueryStringParameter("contractId")]
            public string ContractId { get; set; }

            public static Request Create(string contractId) => new Request { ContractId = contractId };
        }

        public class Response : EmptyResponse { }
    }
}
