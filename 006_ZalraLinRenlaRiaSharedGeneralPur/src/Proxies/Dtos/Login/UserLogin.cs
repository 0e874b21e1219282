/*
 * Defines the username and password login exchange. Its Response is also the base type of
 * SocialLogin.Response and SocialAssociation.Response, so any field added here appears in those
 * answers as well. Request sends the credentials plus a "from" marker. Response carries two
 * tokens, an expiry, a default number, the registered numbers and several account flags, mapping
 * some Italian JSON keys to English property names.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
    public static class UserLogin
    {
        public class Request
        {
            [JsonProperty(PropertyName = "username")]
            public string Username { get; set; }

            [JsonProperty(PropertyName = "password")]
            public string Password { get; set; }

            /// <summary>
            /// Named _From in C# but still written as "from", because JsonProperty sets the wire
            /// name.
            /// </summary>
            [JsonProperty(PropertyName = "from")]
            public string _From { get; set; }

            /// <summary>
            /// Omitting _from sends "autologin"; an explicit null replaces that default.
            /// </summary>
            public static Request Create(string username, string password, string _from = "autologin")
            {
                return new Request { Password = password, Username = username, _From = _from };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "cf")]
            public string Cf { get; set; }

            [JsonProperty(PropertyName = "screenName")]
            public string ScreenName { get; set; }

            [JsonProperty(PropertyName = "foundSelfCareUser")]
            public bool FoundSelfCareUser { get; set; }

            /// <summary>
            /// Bound from "impersonificazione"; it stays false when the key is absent, since bool
            /// has no null state.
            /// </summary>
            [JsonProperty(PropertyName = "impersonificazione")]
            public bool IsImpersonated { get; set; }

            [JsonProperty(PropertyName = "tokenAuthentication")]
            public string TokenAuthentication { get; set; }

            [JsonProperty(PropertyName = "tokenWidget")]
            public string TokenWidget { get; set; }

            /// <summary>
            /// An int, so a missing "expiresIn" leaves 0.
            /// </summary>
            [JsonProperty(PropertyName = "expiresIn")]
            public int ExpiresIn { get; set; }

            [JsonProperty(PropertyName = "defaultNumber")]
            public string DefaultNumber { get; set; }

            /// <summary>
            /// Reads the JSON array "numeriRegistrati"; it stays null if the key is missing.
            /// </summary>
            [JsonProperty(PropertyName = "numeriRegistrati")]
            public RegisteredNumber[] RegisteredNumbers { get; set; }

            [JsonProperty(PropertyName = "changePasswordRequired")]
            public bool ChangePasswordRequired { get; set; }

            [JsonProperty(PropertyName = "uuid")]
            public string Uuid { get; set; }
        }
    }
}
