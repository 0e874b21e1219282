/*
 * Sends a registration request to the remote service and returns the service's response, reusing
 * the remote-service access it inherits from the new-password retrieval model.
 */
using System;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword.MVP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword
{
    public class RegistrationSetPasswordModel : RetrieveCredentialsNewPasswordModel, IRegistrationSetPasswordModel
    {
        public RegistrationSetPasswordModel()
        {

        }

        /// <summary>
        /// No error handling here, so a failed call propagates to the presenter, which catches and
        /// reports it.
        /// </summary>
        public async Task<Response> SetupNewPassword(Request request)
        {
            // `RemoteDataService` is not declared in this class and comes from the base model.
            var response = await this.RemoteDataService.RegistrationDoRegistration(request);
            return response;
        }
    }
}
