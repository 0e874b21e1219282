/*
 * The request is just the inherited phone number, set by Create; the response adds nothing to
 * EmptyResponse and IRenlaRiaResponse.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users
{
    public static class UpdateDefaultSim
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber) => new Request { PhoneNumber = phoneNumber };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
