/*
 * Turns SMS and email alerts on or off for one SIM, which is identified by the PhoneNumber
 * inherited from BaseRequest; the response adds no fields.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UpdateUserSimAlerts
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName = "smsAlert")]
            public bool SmsAlert { get; set; }

            /// <summary>
            /// Sent under the key mailAlert, while the property is named EmailAlert.
            /// </summary>
            [JsonProperty(PropertyName = "mailAlert")]
            public bool EmailAlert { get; set; }

            public static Request Create(string phoneNumber, bool smsAlert, bool emailAlert) => new Request
            {
                PhoneNumber = phoneNumber,
                SmsAlert = smsAlert,
                EmailAlert = emailAlert
            };
        }

        public class Response : EmptyResponse
        {
        }
    }
}
