/*
 * Model contract for the OTP step of credential retrieval. It has three asynchronous calls: send
 * the OTP, send a verification code by mail, and reset the password. Each call uses its own
 * aliased DTO namespace under RetrieveCredentials.
 */
using ResetPasswordDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsResetPassword;
using SendOTPDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;
using SendVerifyCodeOnMailDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendVerifyCodeOnMail;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP
{
    public interface IRetrieveCredentialsOTPModel
    {
        Task<SendOTPDtos.Response> SendOTPRetrieveCredentials(SendOTPDtos.Request request);

        Task<SendVerifyCodeOnMailDtos.Response> SendOTPOnMail(SendVerifyCodeOnMailDtos.Request request);

        Task<ResetPasswordDtos.Response> ResetPassword(ResetPasswordDtos.Request request);
    }
}
