/*
 * Model contract for the OTP step of social login without registration. Both calls are
 * asynchronous and exchange DTOs from two aliased namespaces: one for checking the OTP and one for
 * checking the phone number.
 */
using ZalraLin.RenlaRia.Common.Proxies;
using SendOtpDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using SendPhoneDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP
{
    public interface ISocialSendOtpNoRegistrationModel
    {
        Task<SendOtpDtos.Response> CheckOtp(SendOtpDtos.Request request);

        /// <summary>
        /// Uses the phone-number DTOs, not the OTP ones.
        /// </summary>
        Task<SendPhoneDtos.Response> ControlNumber(SendPhoneDtos.Request request);
    }
}
