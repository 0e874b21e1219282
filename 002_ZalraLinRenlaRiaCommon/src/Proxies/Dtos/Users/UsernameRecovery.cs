/*
 * Asks for username recovery with a phone number and the user's names, sent as phoneNumber,
 * cognome and nome; the response adds no fields.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UsernameRecovery
    {
       public class Request 
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }
            
            [JsonProperty(PropertyName = "cognome")]
            public string LastName { get; set; }

            [JsonProperty(PropertyName = "nome")]
            public string FirstName { get; set; }

            /// <summary>
            /// Takes the last name before the first name, so passing the names in reading order
            /// swaps the two fields.
            /// </summary>
            public static Request Create (string phoneNumber, string lastName, string firstName)=> new Request
            {
                PhoneNumber = phoneNumber,
                FirstName = firstName,
                LastName = lastName
            };
            
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
