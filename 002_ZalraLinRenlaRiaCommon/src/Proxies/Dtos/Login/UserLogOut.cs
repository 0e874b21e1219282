/*
 * Holds the JSON shapes for the logout call. Request carries a hardware id under "hwid" through
 * its Create factory, and Response adds a "message" string to EmptyResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Login
{
    public static class UserLogout
    {
        public class Request
        {
            [JsonProperty("hwid")]
    		public string Hwid { get; set; }
            public static Request Create(string hwid)
            {
                return new Request
                {
                    Hwid = hwid
                };
            }
        }

        public class Response : EmptyResponse
        {
    		[JsonProperty("message")]
    		public string Message { get; set; }
        }
    }
}
