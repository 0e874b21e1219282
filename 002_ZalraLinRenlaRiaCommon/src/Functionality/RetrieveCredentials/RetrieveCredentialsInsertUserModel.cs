/*
 * Sends the two requests of the phone-number step of credential recovery, number verification and
 * username sending, to the remote service and returns the responses as they are. The service is
 * resolved anew on each call, and any exception passes unchanged to the caller.
 */
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials
{
    class RetrieveCredentialsInsertUserModel : IRetrieveCredentialsInsertUserModel
    {
        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        public RetrieveCredentialsInsertUserModel()
        {
        }

        /// <summary>
        /// Also used by the OTP presenter to resend the code, and takes a verify-code UID rather
        /// than a phone number.
        /// </summary>
        public async Task<RetrieveCredentialsSendUsername.Response> SendUsernameRetrieveCredentials(RetrieveCredentialsSendUsername.Request request)
        {
            try
            {
                var response = await RemoteDataService.RetrieveCredentialsSendUsername(request);
                return response;
            }
            catch
            {
                throw;
            }
        }

        public async Task<RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialVerifyNumber(RetrieveCredentialsVerifyNumber.Request request)
        {
            try
            {
                var response = await RemoteDataService.RetrieveCredentialsVerifyNumber(request);
                return response;
            }
            catch
            {
                throw;
            }
        }
    }
}
