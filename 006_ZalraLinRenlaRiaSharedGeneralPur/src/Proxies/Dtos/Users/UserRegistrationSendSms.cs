/*
 * Sends the ticket with two optional privacy flags; the response adds only IRenlaRiaResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UserRegistrationSendSms
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public string Ticket { get; set; }

            /// <summary>
            /// FirstPrivacy and SecondPrivacy use the same JSON names, privacy1 and privacy2, as
            /// Privacy1 and Privacy2 in UserRegistrationPassword; each may be null.
            /// </summary>
            [JsonProperty(PropertyName = "privacy1")]
            public bool? FirstPrivacy { get; set; }

            [JsonProperty(PropertyName = "privacy2")]
            public bool? SecondPrivacy { get; set; }

            public static Request Create(string ticket, bool? firstPrivacy, bool? secondPrivacy) => new Request
            {
                Ticket = ticket,
                FirstPrivacy = firstPrivacy,
                SecondPrivacy = secondPrivacy
            };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
