/*
 * Sends a candidate password and reads back an integer strength.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UserRegistrationCheckPwd
    {
        public class Request
        {
            [JsonProperty(PropertyName = "password")]
            public string Password { get; set; }

            public static Request Create(string password) => new Request { Password = password };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            /// <summary>
            /// Defaults to 0 when strength is absent from the JSON, so a missing score cannot be
            /// told apart from a real 0.
            /// </summary>
            [JsonProperty(PropertyName = "strength")]
            public int Strength { get; set; }
        }
    }
}
