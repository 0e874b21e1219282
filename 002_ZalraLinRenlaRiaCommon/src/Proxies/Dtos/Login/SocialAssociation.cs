/*
 * Carries an OAuth token and verifier together with a username, a password and a from value. It
 * gets back the same response as UserLogin and adds nothing to it.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public class SocialAssociation
    {

        public class Request
        {
            [JsonProperty("from")]
            public string From { get; set; }

            [JsonProperty("oauthToken")]
            public string OauthToken { get; set; }

            [JsonProperty("oauthVerifier")]
            public string OauthVerifier { get; set; }

            [JsonProperty("username")]
            public string Username { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }


            /// <summary>
            /// From is last and optional, defaulting to autologin. The two OAuth values come first
            /// in token, verifier order, followed by username and password.
            /// </summary>
            public static Request Create(string oauth_token, string oauth_verifier, string username, string password, string from = "autologin")
            {
                return new Request
                {
                    OauthToken = oauth_token,
                    OauthVerifier = oauth_verifier,
                    From = from,
                    Username = username,
                    Password = password
                };
            }

        }
        public class Response : UserLogin.Response
        {
        }
    }
}
