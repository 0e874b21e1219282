/*
 * Response carrying a timer in milliseconds read from the timerMillisecondi key.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Login
{
	public class LoginPreferences
	{
		public class Response : EmptyResponse
		{
			[JsonProperty(PropertyName = "timerMillisecondi")]
			public int TimerMilliseconds { get; set; }
		}
	}
}
