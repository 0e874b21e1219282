/*
 * Builds a request pairing a payment id with a token id, and a response that reads returnCode and
 * returnMessage into returnCode and Message.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{

    public class DoFastRechargeActivateAndRegister
    {

        public class Request
        {
            [JsonProperty(PropertyName = "idPayment")] 
            public string PaymentId { get; set; }

            [JsonProperty(PropertyName = "tokenId")] 
            public string TokenId { get; set; }

            /// <summary>
            /// Takes the payment id as an int but stores its decimal text, so 42 is sent as the
            /// JSON string "42", unlike DoFastRechargeActivate, which sends a number.
            /// </summary>
            public static Request Create(int paymentId, string tokenId)
            {
                return new Request { 
                    PaymentId = paymentId.ToString() ?? "" ,
                    TokenId = tokenId 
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
}
