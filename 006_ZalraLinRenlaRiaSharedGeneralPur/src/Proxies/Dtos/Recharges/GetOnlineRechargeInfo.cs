/*
 * Reads the result of an online recharge for a payment id passed as query-string parameter
 * "idPayment". The request has the same shape as GetFastRechargeVerify's, and both answer with
 * RechargeResultDto.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class GetOnlineRechargeInfo
    {
        public class Request
        {
            [QueryStringParameter("idPayment")]
            public int PaymentId { get; set; }

            public static Request Create(int paymentId)
            {
                return new Request { PaymentId = paymentId };
            }
        }

        public class Response :RechargeResultDto
        {
        }
    }
}
