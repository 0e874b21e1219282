/*
 * Starts an online top-up; its Response reuses GetCreditCardRegistrationUrl.Response unchanged.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class DoOnlineRecharge
    {
        public class Request:BaseRequest
        {
            [JsonProperty(PropertyName = "amount")]
            public string Amount { get; set; }

            public static Request Create(string phoneNumber, string amount)
            {
                // Spaces are stripped as in DoFastRecharge, so "347 00 11" gives "3470011"; a null
                // phone number throws.
                return new Request {PhoneNumber = phoneNumber.Replace(" ", string.Empty).Trim(), Amount = amount};
            }
        }

        public class Response:GetCreditCardRegistrationUrl.Response
        {
        }
    }
}
