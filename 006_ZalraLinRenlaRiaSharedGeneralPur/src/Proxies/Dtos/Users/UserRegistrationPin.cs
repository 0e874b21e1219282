/*
 * Sends the ticket as token and the PIN as codiceSms; the response adds only IRenlaRiaResponse to
 * EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UserRegistrationPin
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public string Ticket { get; set; }

            [JsonProperty(PropertyName = "codiceSms")]
            public string Pin { get; set; }

            /// <summary>
            /// Takes the ticket first and the PIN second.
            /// </summary>
            public static Request Create(string ticket, string pin) => new Request { Ticket = ticket, Pin = pin };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
