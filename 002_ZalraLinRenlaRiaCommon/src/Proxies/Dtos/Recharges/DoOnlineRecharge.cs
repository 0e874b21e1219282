/*
 * Builds a recharge request with an amount and a FlagSalvaCarta flag, and reuses the response
 * shape of GetCreditCardRegistrationUrl without adding fields.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class DoOnlineRecharge
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName="amount")]
            public string Amount { get; set; }

            /// <summary>
            /// Written under the key flagSalvaCarta; as a non-nullable bool it cannot be null and
            /// is false when not set.
            /// </summary>
            [JsonProperty(PropertyName = "flagSalvaCarta")]
            public bool FlagSalvaCarta { get; set; }




            /// <summary>
            /// Do online recharge using credit card
            /// </summary>
            /// <param name="phoneNumber"></param>
            /// <param name="amount"></param>
            /// <param name="flagSalvaCarta"></param>
            /// <returns></returns>
            public static Request Create(string phoneNumber, string amount,bool flagSalvaCarta)
            {
                // Strips spaces from the phone number and trims it; the amount is passed through
                // as text with no format check.
                return new Request()
                {
                    PhoneNumber = phoneNumber.Replace(" ", string.Empty).Trim(),
                    Amount = amount,
                    FlagSalvaCarta = flagSalvaCarta
                };
            }



        }

        public class Response: GetCreditCardRegistrationUrl.Response
        {

        }
    }
}
