/*
 * Builds a request that carries only a phone number, set through the PhoneNumber inherited from
 * BaseRequest; the response adds nothing to EmptyResponse.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo
{
    public static class GigaRegaloCheckNumero
    {
        public class Request : BaseRequest
        {
            public static Request Create(string phoneNumber)
            {
                return new Request
                {
                    PhoneNumber = phoneNumber
                };
            }
        }
        public class Response : EmptyResponse { }
    }
}
