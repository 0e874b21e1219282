/*
 * Checks the outcome of a fast recharge by payment id. The id is kept as an int and tagged as
 * query-string parameter "idPayment". Response adds nothing to RechargeResultDto.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public class GetFastRechargeVerify
    {
        public class Request
        {
            [QueryStringParameter("idPayment")]
            public int PaymentId { get; set; }

            public static Request Create(int paymentId)
            {
                return new Request
                {
                    PaymentId = paymentId
                };
            }
        }

        public class Response : RechargeResultDto
        {
        }
    }
}
