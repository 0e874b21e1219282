/*
 * Sends the final registration request for the set-password step. It reuses the RemoteDataService
 * accessor and the password-check logic inherited from RetrieveCredentialsNewPasswordModel.
 */
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword.MVP;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword;
using RegistrationDoRegistrationRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration.Request;
using RegistrationDoRegistrationResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration.Response;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword
{
    public class RegistrationSetPasswordModel : RetrieveCredentialsNewPasswordModel, IRegistrationSetPasswordModel
    {
        public RegistrationSetPasswordModel()
        {
        }

        /// <summary>
        /// Awaits RegistrationDoRegistration on the resolved service and returns its response
        /// unchanged. The registration presenter then reads TokenAutologin and GetInfo from that
        /// response.
        /// </summary>
        public async Task<RegistrationDoRegistrationResponse> SetupNewPassword(RegistrationDoRegistrationRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationDoRegistration(request);
            }
            catch (Exception ex)
            {
                // Any service failure is rethrown to the caller, so the presenter's catch block
                // reports it through cnl.ManageException.
                throw ex;
            }
        }
    }
}
