/*
 * Holds the JSON shapes for the simplified pre-login call. Request sends a single token under
 * "token". Response builds on EmptyResponse and IRenlaRiaResponse and reads the "tokenPreLogin"
 * value into its tokenLite property.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.AppSemplified
{
    public static class AppSemplifiedPreloginDto
    {
        public class Request
        {
            [JsonProperty("token")]
            public string Token { get; set; }

            public static Request Create(string token)
            {
                return new Request
                {
                    Token = token
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {

            [JsonProperty("tokenPreLogin")]
            public string tokenLite { get; set; }

        }

    }
}
