/*
 * Asks for the address of a card-registration page, passing a number, a threshold and an amount as
 * query-string values, and returns that address as Url.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class GetCreditCardRegistrationUrl
    {
        public class Request
        {
            [QueryStringParameter("numero")]
            public string Number { get; set; }

            [QueryStringParameter("soglia")]
            public string Threshold { get; set; }

            /// <summary>
            /// All three values are strings, so any numeric formatting must be done by the caller
            /// before calling Create.
            /// </summary>
            [QueryStringParameter("taglio")]
            public string Amount { get; set; }

            public static Request Create(string number, string threshold, string amount) => new Request
            {
                Number = number,
                Threshold = threshold,
                Amount = amount,
            };
        }

        public class Response : EmptyResponse
        {
            [JsonProperty("url")]
            public string Url { get; set; }
        }
    }
}
