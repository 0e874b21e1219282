/*
 * Holds the JSON shapes for the username-and-password login call. Request.Create fills the three
 * request keys. Response builds on EmptyResponse and IRenlaRiaResponse and carries the login
 * result: authentication and widget tokens, an ExpiresIn value, the default and registered
 * numbers, and flags for impersonation, forced password change and the lite login mode.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public static class UserLogin
    {
        public class Request
        {

            [JsonProperty("username")]
            public string Username { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }

            [JsonProperty("from")]
            public string _From { get; set; }

            /// <summary>
            /// When no third argument is given, the "from" key is sent as "autologin".
            /// </summary>
            public static Request Create(string username, string password, string _from = "autologin")
            {
                return new Request
                {
                    Password = password,
                    Username = username,
                    _From = _from,
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {

    		[JsonProperty("cf")]
    		public string Cf { get; set; }

    		[JsonProperty("screenName")]
    		public string ScreenName { get; set; }

    		[JsonProperty("foundSelfCareUser")]
    		public bool FoundSelfCareUser { get; set; }

    		/// <summary>
    		/// The JSON key "impersonificazione" is bound to IsImpersonated, and the flag stays
    		/// false when the response omits the key.
    		/// </summary>
    		[JsonProperty("impersonificazione")]
    		public bool IsImpersonated { get; set; }

    		[JsonProperty("tokenAuthentication")]
    		public string TokenAuthentication { get; set; }

            [JsonProperty("tokenWidget")]
            public string TokenWidget { get; set; }

            [JsonProperty("expiresIn")]
    		public int ExpiresIn { get; set; }

    		[JsonProperty("defaultNumber")]
    		public string DefaultNumber { get; set; }

    		/// <summary>
    		/// "numeriRegistrati" is bound to this array, which stays null rather than empty when
    		/// the response omits the key.
    		/// </summary>
    		[JsonProperty("numeriRegistrati")]
    		public RegisteredNumber[] RegisteredNumbers { get; set; }
            [JsonProperty("changePasswordRequired")]
    		public bool ChangePasswordRequired { get; set; }

            [JsonProperty("uuid")]
            public string Uuid { get; set; }

            [JsonProperty("isLite")]
            public bool IsLite { get; set; }

            [JsonProperty("enableLiteLogin")]
            public bool IsLiteLoginEnable { get; set; }
        }
    }
}
