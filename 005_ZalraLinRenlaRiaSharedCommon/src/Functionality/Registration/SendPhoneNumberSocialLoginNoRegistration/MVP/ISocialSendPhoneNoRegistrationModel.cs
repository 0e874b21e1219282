/*
 * Model contract that controls a phone number through the SocialSendPhoneNoRegistration DTOs and
 * fetches a privacy URL response typed from the RegistrationGetPrivacy DTOs.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP
{
    public interface ISocialSendPhoneNoRegistrationModel
    {
        Task<Response> ControlNumber(Request request);
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL();
    }
}
