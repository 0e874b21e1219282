/*
 * Builds a recharge request that carries an amount, a token and a contract id with the phone
 * number, and reads the outcome as a RechargeResultDto.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class DoOnlineRechargeWithCreditCard
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName="amount")]
            public string Amount { get; set; }

            [JsonProperty(PropertyName = "contractId")]
            public string ContractId { get; set; }

            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }


            /// <summary>
            /// Parameter order is phoneNumber, amount, token, contractId, which differs from the
            /// property order; only the phone number is normalized, by removing spaces and
            /// trimming.
            /// </summary>
            static public Request Create(string phoneNumber,string amount,string token,string contractId)
            {
                return new Request()
                {
                    PhoneNumber = phoneNumber.Replace(" ", string.Empty).Trim(),
                    Amount = amount,
                    Token = token,
                    ContractId = contractId
                };
            }



        }

        public class Response: RechargeResultDto
        {


        }
    }
}
