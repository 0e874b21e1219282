/*
 * Queries the result of a card-registration payment by payment id, tagged for the query string,
 * and reads back the payment status and the registered card.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class GetCreditCardRegistrationResult
    {
        public class Request
        {
            [QueryStringParameter("idPayment")]
            public string PaymentId { get; set; }

            public static Request Create(string paymentId) => new Request
            {
                PaymentId = paymentId
            };
        }

        public class Response : EmptyResponse
        {
            /// <summary>
            /// Success needs an exact, case-sensitive match, so "OK" counts while "ok" or a null
            /// status yields false.
            /// </summary>
            public const string PAYMENT_STATUS_OK = "OK";

            [JsonProperty("esitoPagamento")]
            public string PaymentStatus { get; set; }

            /// <summary>
            /// JsonIgnore keeps this computed flag out of serialization; its value is worked out
            /// from PaymentStatus on each read.
            /// </summary>
            [JsonIgnore]
            public bool PaymentSuccessfullCompleted { get { return this.PaymentStatus == PAYMENT_STATUS_OK; } }

            [JsonProperty("creditCard")]
            public CreditCardDto CreditCard { get; set; }
        }
    }
}
