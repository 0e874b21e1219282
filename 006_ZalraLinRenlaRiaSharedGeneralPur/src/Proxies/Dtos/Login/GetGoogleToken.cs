/*
 * Holds the JSON shapes for exchanging a refresh token for a Google access token. Request
 * serializes with snake_case keys "refresh_token", "client_id" and "grant_type", unlike the
 * camelCase keys of the other request types. Response reads back "access_token", "error" and
 * "refresh_token" on top of EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public static class GetGoogleToken
    {
        public class Request
        {
            [JsonProperty(PropertyName = "refresh_token")]
            public string RefreshToken { get; set; }

            [JsonProperty(PropertyName = "client_id")]
            public string ClientId { get; set; }

            [JsonProperty(PropertyName = "grant_type")]
            public string GrantType { get; set; }

            /// <summary>
            /// Copies the three arguments onto the properties without any validation; the clientID
            /// argument fills ClientId, which is written as "client_id".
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
            [JsonProperty(PropertyName = "access_token")]
            public string AccessToken { get; set; }

            [JsonProperty(PropertyName = "error")]
            public string Error { get; set; }

            [JsonProperty(PropertyName = "refresh_token")]
            public string RefreshToken { get; set; }
        }
    }
}
