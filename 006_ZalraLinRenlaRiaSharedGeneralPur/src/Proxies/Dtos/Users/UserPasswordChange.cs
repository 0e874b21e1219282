/*
 * Sends old and new password as passwordOld and passwordNew without extending BaseRequest, so no
 * phone number is attached; the response adds only IRenlaRiaResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UserPasswordChange
    {
        public class Request
        {
            [JsonProperty(PropertyName = "passwordOld")]
            public string OldPassword { get; set; }

            [JsonProperty(PropertyName = "passwordNew")]
            public string NewPassword { get; set; }

            public static Request Create(string oldPassword, string newPassword) => new Request { OldPassword = oldPassword, NewPassword = newPassword };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
