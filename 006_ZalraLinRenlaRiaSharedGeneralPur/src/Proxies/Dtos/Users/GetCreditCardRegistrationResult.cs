/*
 * Asks for the outcome of a card registration by payment id and gets back a status string plus a
 * CreditCardDto.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class GetCreditCardRegistrationResult
    {
        public class Request
        {
            [QueryStringParameter("idPayment")]
            public string PaymentId { get; set; }

            public static Request Create(string paymentId) => new Request { PaymentId = paymentId };
        }

        public class Response : EmptyResponse
        {
            /// <summary>
            /// Only an exact, case-sensitive match to this value counts as success.
            /// </summary>
            public const string PAYMENT_STATUS_OK = "OK";

            [JsonProperty("esitoPagamento")]
            public string PaymentStatus { get; set; }

            /// <summary>
            /// Derived, not serialized; a null status, or one spelled ok in lower case, yields
            /// false.
            /// </summary>
            [JsonIgnore]
            public bool PaymentSuccessfullCompleted => PaymentStatus == PAYMENT_STATUS_OK;

            [JsonProperty("creditCard")]
            public CreditCardDto CreditCard { get; set; }
        }
    }
}
