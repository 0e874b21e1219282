/*
 * Renames a SIM: the request pairs the inherited PhoneNumber with the new nickname, sent as
 * nickName, and the response adds no fields.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UpdateUserSimNickname
    {
        public class Request : BaseRequest
        {
            [JsonProperty(PropertyName = "nickName")]
            public string Nickname { get; set; }

            public static Request Create(string phoneNumber, string nickname) => new Request
            {
                PhoneNumber = phoneNumber,
                Nickname = nickname
            };
        }

        public class Response : EmptyResponse
        {
        }

    }
}
