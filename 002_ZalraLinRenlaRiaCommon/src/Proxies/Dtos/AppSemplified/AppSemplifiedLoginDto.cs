/*
 * Defines the JSON request body for the simplified login call. Its nested Request class has a
 * Create factory that fills a pre-login token and a verify value, which are serialized under the
 * keys "tokenPrelogin" and "verify".
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.AppSemplified
{
    public class AppSemplifiedLoginDto
    {
        public AppSemplifiedLoginDto()
        {
        }

        public class Request
        {
            [JsonProperty("tokenPrelogin")]
            public string TokenPreLogin { get; set; }
            [JsonProperty("verify")]
            public string Verify { get; set; }

            public static Request Create(string tokenPreLogin, string verify)
            {
                return new Request
                {
                    TokenPreLogin = tokenPreLogin,
                    Verify = verify
                };
            }
        } 
	}
}
