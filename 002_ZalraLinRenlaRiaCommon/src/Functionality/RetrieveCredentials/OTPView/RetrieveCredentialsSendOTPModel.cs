/*
 * Forwards the OTP screen's three credential-recovery calls to the remote service and returns each
 * typed response unchanged: code verification, sending a code by mail, and password reset. Any
 * exception from the service is rethrown to the calling presenter, which passes it to its view.
 */
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView
{
    public class RetrieveCredentialsSendOTPModel : IRetrieveCredentialsOTPModel
    {
        /// <summary>
        /// Resolved on every access rather than cached, so each call uses whatever
        /// IRenlaRiaServices implementation is registered at that moment.
        /// </summary>
        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        public RetrieveCredentialsSendOTPModel()
        {
        }

        /// <summary>
        /// Awaited by the presenter's code check, whose response decides between a standard
        /// password reset and a social-login notice.
        /// </summary>
        public async Task<RetrieveCredentialsSendOTP.Response> SendOTPRetrieveCredentials(RetrieveCredentialsSendOTP.Request request)
        {
            try
            {
                var response = await RemoteDataService.RetrieveCredentialsSendOTP(request);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<RetrieveCredentialsSendVerifyCodeOnMail.Response> SendOTPOnMail(RetrieveCredentialsSendVerifyCodeOnMail.Request request)
        {
            try
            {
                var response = await RemoteDataService.RetrieveCredentialsSendVerifyCodeOnMail(request);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<RetrieveCredentialsResetPassword.Response> ResetPassword(RetrieveCredentialsResetPassword.Request request)
        {
            try
            {
                var response = await RemoteDataService.RetrieveCredentialsResetPassword(request);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
