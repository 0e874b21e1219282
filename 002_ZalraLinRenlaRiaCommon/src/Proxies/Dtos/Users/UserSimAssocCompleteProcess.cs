/*
 * Sends a phone number with an SMS code under codiceSms and reads newSim into a UserSimDto.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UserSimAssocCompleteProcess
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName = "codiceSms")]
            public string Pin { get; set; }

            /// <summary>
            /// Neither value is altered, so any spaces in the phone number are kept.
            /// </summary>
            public static Request Create(string phoneNumber, string pin)
            {
                return new Request()
                {
                    PhoneNumber = phoneNumber,
                    Pin = pin
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            /// <summary>
            /// Null when the reply has no newSim key.
            /// </summary>
            [JsonProperty(PropertyName = "newSim")]
            public UserSimDto NewSim { get; set; }
        }
    }
}
