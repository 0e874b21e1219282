/*
 * Builds a request that sends a payment id as the integer JSON value idPayment, and a response
 * that reads returnCode and returnMessage, the latter into Message.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{

    public class DoFastRechargeActivate
    {

        public class Request
        {
            [JsonProperty(PropertyName = "idPayment")]
            public int PaymentId { get; set; }

            /// <summary>
            /// No check is made on paymentId, so zero or negative values are sent as given.
            /// </summary>
            public static Request Create(int paymentId)
            {
                return new Request { PaymentId = paymentId };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "returnCode")]
            public string returnCode { get; set; }

            [JsonProperty(PropertyName = "returnMessage")]
            public string Message { get; set; }
        }

    }
}
