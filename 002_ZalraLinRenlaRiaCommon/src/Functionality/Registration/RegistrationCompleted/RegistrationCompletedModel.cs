/*
 * Sends an autologin request after registration to the remote service and returns its response,
 * letting any exception reach the caller.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.DoRegistrationAutologin;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted
{
    public class RegistrationCompletedModel : IRegistrationCompletedModel
    {
        /// <summary>
        /// Resolved on every access rather than cached.
        /// </summary>
        private IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }

        public async Task<Response> DoAutologin(Request request)
        {
            try
            {
                var response = await RemoteDataService.DoAutologin(request);
                return response;
            }
            catch (Exception ex)
            {
                // Rethrowing here lets RegistrationCompletedPresenter pass the failure to
                // ExceptionProvider.
                throw ex;
            }
        }

    }
}
