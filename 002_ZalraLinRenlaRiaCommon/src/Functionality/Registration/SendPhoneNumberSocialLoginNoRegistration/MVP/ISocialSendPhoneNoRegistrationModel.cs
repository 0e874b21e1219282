/*
 * Model contract for entering a phone number after a social login without registration. It checks
 * the number and fetches the privacy document URL, both as tasks that return response DTOs.
 */
using ZalraLin.RenlaRia.Common.Proxies;
using SendPhoneDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using GetPrivacyDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationGetPrivacy;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP
{
    public interface ISocialSendPhoneNoRegistrationModel
    {
        /// <summary>
        /// Uses the no-registration phone DTOs; the privacy call below uses the registration DTOs.
        /// </summary>
        Task<SendPhoneDtos.Response> ControlNumber(SendPhoneDtos.Request request);

        Task<GetPrivacyDtos.Response> RegistrationGetPrivacyURL();
    }
}
