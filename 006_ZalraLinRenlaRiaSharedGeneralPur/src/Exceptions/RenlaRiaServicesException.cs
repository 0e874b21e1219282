/*
 * Wraps a BaseRenlaRiaResponse<T> as an exception whose Message is its ReturnMessage and whose
 * StatusCode reads ReturnErrorCode on each access, which ExceptionProvider reads by reflection.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions
{
	public class RenlaRiaServicesException<T> : Exception where T : IRenlaRiaResponse
    {
        private BaseRenlaRiaResponse<T> status;
		
		public int? StatusCode
		{
			get {
				return this.status.ReturnErrorCode;
			}
		}

        public RenlaRiaServicesException(BaseRenlaRiaResponse<T> status)
            : base(status.ReturnMessage)
        {
            this.status = status;
        }
    }
}
