/*
 * Sends a phone number under phoneNumber and reads back one string from uidVerifyCode.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UserRegistrationData
    {
        public class Request
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }

            /// <summary>
            /// This Request does not use BaseRequest; PhoneNumber is declared directly on it.
            /// </summary>
            public static Request Create(string phoneNumber) => new Request { PhoneNumber = phoneNumber };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "uidVerifyCode")]
            public string UIDVerifyCode { get; set; }
        }
    }
}
