/*
 * Pairs an OAuth token and verifier with a username and password to link a social account to a
 * login. Its Response inherits every field of UserLogin.Response, so the association answer is
 * read exactly like a login result.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public class SocialAssociation
    {
        public class Request
        {
            [JsonProperty(PropertyName = "from")]
            public string From { get; set; }

            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }

            [JsonProperty(PropertyName = "oauthVerifier")]
            public string OauthVerifier { get; set; }

            [JsonProperty(PropertyName = "username")]
            public string Username { get; set; }

            [JsonProperty(PropertyName = "password")]
            public string Password { get; set; }

            /// <summary>
            /// From defaults to "autologin" when omitted; the argument order (token, verifier,
            /// username, password) differs from the property order.
            /// </summary>
            public static Request Create(string oauth_token, string oauth_verifier, string username, string password, string from = "autologin")
            {
                return new Request { OauthToken = oauth_token, OauthVerifier = oauth_verifier,From = from ,Username = username,Password = password};
            }
        }

        public class Response : UserLogin.Response
        {
        }
    }
}
