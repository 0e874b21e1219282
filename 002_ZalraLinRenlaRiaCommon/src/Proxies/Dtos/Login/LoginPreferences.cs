/*
 * Reads one login timer in milliseconds from timerMillisecondi; when the key is missing, the int
 * stays 0.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public class LoginPreferences
    {
        public class Response : EmptyResponse
        {
            [JsonProperty("timerMillisecondi")]
            public int TimerMilliseconds { get; set; }
        }
    }
}
