/*
 * Implements the insert-user model by forwarding each request to the remote services interface.
 * That interface is resolved through InterfacesResolver on every access rather than stored. Both
 * methods await the service call and return its response unchanged. The catch blocks use a bare
 * throw, so exceptions reach the caller with their original stack trace.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendUsername;
using RetrieveCredentialsVerifyNumber = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber;
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.MVP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials
{
    /// <summary>
    /// Being internal, this class can be created only from inside its own assembly, as the
    /// insert-user presenter does.
    /// </summary>
    internal class RetrieveCredentialsInsertUserModel : IRetrieveCredentialsInsertUserModel
    {
        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        public async Task<Response> SendUsernameRetrieveCredentials(Request request)
        {
            try
            {
                return await RemoteDataService.RetrieveCredentialsSendUsername(request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// RetrieveCredentialsInsertUserPresenter calls this method from its send action.
        /// </summary>
        public async Task<RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialVerifyNumber(RetrieveCredentialsVerifyNumber.Request request)
        {
            try
            {
                return await RemoteDataService.RetrieveCredentialsVerifyNumber(request);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
