/*
 * Sends a recharge PIN as JSON "pinRecharge" with the phone number, which here keeps its spaces,
 * unlike in the fast and online paths. The response is a plain RechargeResultDto.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class DoPinRecharge
    {
        public class Request:BaseRequest
        {
            [JsonProperty(PropertyName = "pinRecharge")]
            public string Pin { get; set; }

            public static Request Create(string phoneNumber, string pin)
            {
                return new Request { Pin = pin, PhoneNumber = phoneNumber };
            }
        }

        public class Response:RechargeResultDto
        {
        }
    }
}
