/*
 * Model contract for the registration verify-code step: check a code, resend the standard code,
 * send an OTP per registration kind, and send one for the social-login-icon path. Every member
 * names its DTOs by full namespace because several imported namespaces each define a Response, so
 * short names would be ambiguous.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationTwitterSendOtp;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode.MVP
{
    public interface IRegistrationVerifyCodeModel
    {
        /// <summary>
        /// Checks a verification code with the request and response types from
        /// RegistrationCheckVerifyCode.
        /// </summary>
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response> CheckVerifyCode(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Request request);
        /// <summary>
        /// Resending uses RequestStandard and Response from the Users RegistrationVerifyNumber
        /// DTOs, the same types the phone-number step uses for RegistrationStandardVerifyNumber.
        /// </summary>
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.Response> ResendRegistrationStandardVerifyCode(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestStandard request);

        /// <summary>
        /// The four per-kind send-OTP calls share one RegistrationSendOtp Request and Response pair
        /// from GeneralPurposesUtils, not the same-named Common.Proxies types that the privacy
        /// model uses.
        /// </summary>
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response>
            RegistrationStandardSendOtp(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request);

        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationFacebookSendOtp(
            ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request);

        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationGoogleSendOtp(
            ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request);

        /// <summary>
        /// The Twitter call still uses the RegistrationSendOtp types, although a
        /// RegistrationTwitterSendOtp namespace is imported.
        /// </summary>
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationTwitterSendOtp(
            ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request);

        /// <summary>
        /// A separate call with its own RegistrationSendOtpFromLoginIconSocial request and response
        /// types.
        /// </summary>
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response>
            RegistrationSendOtpFromLoginIconSocial(
                ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Request request);
    }
}
