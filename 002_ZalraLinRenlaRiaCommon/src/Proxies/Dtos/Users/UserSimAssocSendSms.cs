/*
 * Builds a request carrying only the BaseRequest phone number, stored unchanged, and a response
 * that adds nothing to EmptyResponse.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public static class UserSimAssocSendSms
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request()
                {
                    PhoneNumber = phoneNumber
                };
            }
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
        }
    }
}
