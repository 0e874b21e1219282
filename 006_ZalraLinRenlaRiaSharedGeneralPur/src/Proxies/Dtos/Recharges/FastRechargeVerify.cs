/*
 * Holds two ways of confirming a fast recharge payment. Both answer with "returnCode" and
 * "returnMessage" on top of EmptyResponse. The plain activation sends idPayment as a JSON number,
 * while the activate-and-register variant adds "tokenId" and sends idPayment as a JSON string.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public class DoFastRechargeActivate
    {
        public class Request
        {
            /// <summary>
            /// An int, so a payment id of 42 serializes as the bare number 42.
            /// </summary>
            [JsonProperty(PropertyName = "idPayment")]
            public int PaymentId { get; set; }

            public static Request Create(int paymentId)
            {
                return new Request
                {
                    PaymentId = paymentId
                };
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

    public class DoFastRechargeActivateAndRegister
    {
        public class Request
        {
            /// <summary>
            /// Stored as a string, unlike in DoFastRechargeActivate, so the same key carries a
            /// quoted value.
            /// </summary>
            [JsonProperty(PropertyName = "idPayment")]
            public string PaymentId { get; set; }

            [JsonProperty(PropertyName = "tokenId")]
            public string TokenId { get; set; }

            public static Request Create(int paymentId, string tokenId)
            {
                // Concatenating with "" turns the int into text, so paymentId 42 becomes "42".
                return new Request { PaymentId = paymentId+"", TokenId = tokenId };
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
