/*
 * Carries a failed service response. Message is its ReturnMessage, and StatusCode reads
 * ReturnErrorCode live from the stored response; ExceptionProvider reads StatusCode by reflection.
 */
using System;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;

namespace ZalraLin.RenlaRia.Common.Exceptions
{
    public class RenlaRiaServicesException<T> : Exception where T : IRenlaRiaResponse
    {

        public int? StatusCode => response.ReturnErrorCode;

        public BaseRenlaRiaResponse<T> response;

        public RenlaRiaServicesException(BaseRenlaRiaResponse<T> status) : base(status.ReturnMessage)
        {
            response = status;
        }
    }
}
