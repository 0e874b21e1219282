/*
 * Declares the OTP model's three awaitable calls for credential retrieval: sending the OTP,
 * sending a verify code by mail and resetting the password.
 */
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.OTPView.MVP
{
    public interface IRetrieveCredentialsOTPModel
    {
        /// <summary>
        /// The bare Request and Response come from the imported send-OTP namespace, so the other
        /// two calls spell out full DTO names to avoid a clash.
        /// </summary>
        Task<Response> SendOTPRetrieveCredentials(Request request);
        Task<GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendVerifyCodeOnMail.Response> SendOTPOnMail(GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendVerifyCodeOnMail.Request request);
        Task<GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsResetPassword.Response> ResetPassword(GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsResetPassword.Request request);
    }
}
