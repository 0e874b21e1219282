/*
 * Asks for password recovery with a phone number and a username; the response adds no fields.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UserPasswordRecovery
    {
        public class Request 
        {
            [JsonProperty(PropertyName = "phoneNumber")]
            public string PhoneNumber { get; set; }
            
            [JsonProperty(PropertyName = "username")]
            public string Username { get; set; }

            /// <summary>
            /// Both arguments are strings, taken in the order phone number then username.
            /// </summary>
            public static Request Create (string phoneNumber, string username) => new Request
            {
                PhoneNumber = phoneNumber,
                Username = username
            };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
