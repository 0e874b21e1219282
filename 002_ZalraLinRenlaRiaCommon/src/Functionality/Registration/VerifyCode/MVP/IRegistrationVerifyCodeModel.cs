/*
 * Model contract for the registration verify-code step. It checks a submitted code, resends a
 * standard code, and sends an OTP through one method per path: standard, Facebook, Google, Twitter
 * and Apple. All of these share the RegistrationSendOtp types. A separate call with its own DTOs
 * covers flows that arrive from a social login icon.
 */
using ZalraLin.RenlaRia.Common.Proxies;
using CheckVerifyCodeDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode;
using SendOtpDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp;
using SendOtpFromLoginIconSocialDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial;
using VerifyNumberDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode.MVP
{
    public interface IRegistrationVerifyCodeModel
    {
        Task<CheckVerifyCodeDtos.Response> CheckVerifyCode(CheckVerifyCodeDtos.Request request);

        /// <summary>
        /// Resending uses the RequestStandard type from the users verify-number DTOs, not the
        /// send-OTP DTOs.
        /// </summary>
        Task<VerifyNumberDtos.Response> ResendRegistrationStandardVerifyCode(VerifyNumberDtos.RequestStandard request);

        Task<SendOtpDtos.Response> RegistrationStandardSendOtp(SendOtpDtos.Request request);

        Task<SendOtpDtos.Response> RegistrationFacebookSendOtp(SendOtpDtos.Request request);

        Task<SendOtpDtos.Response> RegistrationGoogleSendOtp(SendOtpDtos.Request request);

        Task<SendOtpDtos.Response> RegistrationTwitterSendOtp(SendOtpDtos.Request request);

        Task<SendOtpDtos.Response> RegistrationAppleSendOtp(SendOtpDtos.Request request);

        Task<SendOtpFromLoginIconSocialDtos.Response> RegistrationSendOtpFromLoginIconSocial(SendOtpFromLoginIconSocialDtos.Request request);
    }
}
