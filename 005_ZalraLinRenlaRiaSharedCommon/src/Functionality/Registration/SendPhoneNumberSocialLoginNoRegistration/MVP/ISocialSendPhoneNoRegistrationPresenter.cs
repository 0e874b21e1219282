/*
 * Presenter contract that takes a token and social type through setters, maps a social type string
 * to RegistrationType, exposes the privacy URL and runs an awaitable continue with the phone
 * number.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP
{
    public interface ISocialSendPhoneNoRegistrationPresenter
    {
        void OnViewReady();
        Task ActionButtonContinue(string phoneNumber);
        void OnChangedPhoneNumber(string phoneNumber);
        void SetToken(string token);
        void SetSocialType(string socialType);
        RegistrationType GetSocialType(string socialType);
        string GetPrivacyURL();
    }
}
