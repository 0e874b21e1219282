/*
 * Builds a request sending a recharge card code as the JSON key pinRecharge with the phone number,
 * and reads the result as a RechargeResultDto.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges
{
    public static class DoPinRecharge
    {
        public class Request : BaseRequest
        {
            /// <summary>
            ///  Codice seriale della scheda di ricarica
            /// </summary>
            [JsonProperty(PropertyName = "pinRecharge")]
            public string Pin { get; set; }

            /// <summary>
            /// Neither value is altered, so spaces in the phone number are kept, unlike the online
            /// and fast recharge requests.
            /// </summary>
            public static Request Create(string phoneNumber, string pin)
            {

                return new Request()
                {
                    Pin = pin,
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class Response: RechargeResultDto
        {

        }

    }
}
