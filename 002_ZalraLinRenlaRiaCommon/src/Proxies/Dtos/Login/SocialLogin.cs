/*
 * Sends an OAuth token, a verifier and a from value, and reads a UserLogin response extended by
 * one flag.
 */
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public class SocialLogin
    {
        public class Request
        {
            [JsonProperty("from")]
            public string From { get; set; }

            [JsonProperty("oauthToken")]
            public string OauthToken { get; set; }

            [JsonProperty("oauthVerifier")]
            public string OauthVerifier { get; set; }

            /// <summary>
            /// from defaults to autologin when omitted, matching SocialAssociation.Create.
            /// </summary>
            public static Request Create(string oauth_token, string oauth_verifier, string from = "autologin")
            {
                return new Request
                {
                    OauthToken = oauth_token,
                    OauthVerifier = oauth_verifier,
                    From = from
                };
            }
        }

        public class Response : UserLogin.Response
        {
            /// <summary>
            /// Read from goToRegistrazioneSocial; false when the key is absent.
            /// </summary>
            [JsonProperty("goToRegistrazioneSocial")]
            public bool RegistrationRequired { get; set; }
        }
    }
}
