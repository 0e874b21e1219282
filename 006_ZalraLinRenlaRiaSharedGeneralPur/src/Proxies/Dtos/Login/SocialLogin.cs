/*
 * Carries an OAuth token and verifier for logging in through a social account. Response extends
 * UserLogin.Response with one extra flag, bound from "goToRegistrazioneSocial" to
 * RegistrationRequired.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public class SocialLogin
    {
        public class Request
        {
            [JsonProperty(PropertyName = "from")]
            public string From { get; set; }

            [JsonProperty(PropertyName = "oauthToken")]
            public string OauthToken { get; set; }

            [JsonProperty(PropertyName = "oauthVerifier")]
            public string OauthVerifier { get; set; }

            /// <summary>
            /// Omitting from sends "autologin", the same default used by UserLogin and
            /// SocialAssociation.
            /// </summary>
            public static Request Create(string oauth_token, string oauth_verifier, string from = "autologin")
            {
                return new Request { OauthToken = oauth_token, OauthVerifier = oauth_verifier, From = from };
            }
        }

        public class Response : UserLogin.Response
        {
            [JsonProperty(PropertyName = "goToRegistrazioneSocial")]
            public bool RegistrationRequired { get; set; }
        }
    }
}
