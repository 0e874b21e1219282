/*
 * Passes an autologin request through to the remote service and returns its response unchanged,
 * with the service looked up through the resolver on each call.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.DoRegistrationAutologin;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationCompleted
{
    public class RegistrationCompletedModel : MVP.IRegistrationCompletedModel
    {
        /// <summary>
        /// Resolved again on every access rather than cached, so each call uses whatever
        /// implementation is registered at that moment.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }

        /// <summary>
        /// Any exception from the remote call reaches the caller, since nothing is caught here.
        /// </summary>
        public async Task<Response> DoAutologin(Request request)
        {
            var response = await RemoteDataService.DoAutologin(request);
            return response;
        }
    }
}
