/*
 * Starts a fast top-up for a phone number, sending the amount as JSON "amount"; Response adds
 * nothing to RechargeResultDto.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges
{
    public static class DoFastRecharge
    {
        public class Request : BaseRequest
        {
            [JsonProperty("amount")]
            public string TopUpAmount { get; set; }

            public static Request Create(string phoneNumber, string contractId, string topUpAmount)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber.Replace(" ", string.Empty).Trim(),
                    TopUpAmount = topUpAmount                    
                };
            }
        }

        public class Response : RechargeResultDto
        {
        }
    }
}
