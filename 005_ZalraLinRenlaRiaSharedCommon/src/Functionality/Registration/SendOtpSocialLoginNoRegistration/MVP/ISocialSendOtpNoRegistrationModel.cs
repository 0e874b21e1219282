/*
 * Model contract with an OTP check that uses the SocialSendOtpNoRegistration DTOs and a number
 * control call that uses the SocialSendPhoneNoRegistration ones. Both sets are named Request and
 * Response, so the second call is written with full namespaces.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP
{
    public interface ISocialSendOtpNoRegistrationModel
    {
        Task<Response> CheckOtp(Request request);
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response> ControlNumber(
            ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request request);
    }
}
