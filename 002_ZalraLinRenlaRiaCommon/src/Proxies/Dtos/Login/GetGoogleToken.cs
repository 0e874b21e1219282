/*
 * Models an OAuth 2.0 token refresh. The request JSON uses the standard refresh_token, client_id
 * and grant_type names, and the response reads access_token, refresh_token and error.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    using Newtonsoft.Json;

    public static class GetGoogleToken
    {
        public class Request
        {
            [JsonProperty("refresh_token")]
            public string RefreshToken { get; set; }

            [JsonProperty("client_id")]
            public string ClientId { get; set; }

            [JsonProperty("grant_type")]
            public string GrantType { get; set; }

            /// <summary>
            /// The grant type is not fixed here, so callers pass it. The parameter order is token,
            /// client id, then grant type.
            /// </summary>
            public static Request Create(string refreshToken, string clientID, string grantType)
            {
                return new Request
                {
                    RefreshToken = refreshToken,
                    ClientId = clientID,
                    GrantType = grantType
                };
            }

        }

        public class Response : EmptyResponse
        {
            [JsonProperty("access_token")]
            public string AccessToken { get; set; }

            [JsonProperty("error")]
            public string Error { get; set; }

            [JsonProperty("refresh_token")]
            public string RefreshToken { get; set; }
        }




    }

}
