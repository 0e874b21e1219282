/*
 * Request and response shapes for account-removal activation; the request has no fields and
 * Response adds nothing of its own.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount
{
    public class RemoveAccountActivationDto
    {
        public class Request
        {
            public static Request Create() => new Request();
        }

        public class Response : EmptyResponse, IRenlaRiaResponse { }
    }
}
