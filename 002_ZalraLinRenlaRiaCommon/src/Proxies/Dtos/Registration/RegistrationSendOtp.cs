/*
 * Sends a registration token and reads a token back in the response, both under the JSON key
 * token.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration
{
    public class RegistrationSendOtp
    {
        public class Request
        {
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

            /// Initialize the class with the request parameters
            /// <param name="token">registration token</param>
            public Request(string token)
            {
                Token = token;
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {

            /// <summary>
            /// Held only on the response object; a later Request gets it only if the caller passes
            /// it to the constructor.
            /// </summary>
            [JsonProperty(PropertyName = "token")]
            public string Token { get; set; }

        }

    }

}
