/*
 * Builds a request that unlinks a SIM by setting the PhoneNumber property inherited from
 * BaseRequest; the response adds no fields.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Users
{
    public class DisassociateSim
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber) => new Request
            {
                PhoneNumber = phoneNumber                
            };
        }

        public class Response : EmptyResponse, IRenlaRiaResponse
        {
        }
    }
}
