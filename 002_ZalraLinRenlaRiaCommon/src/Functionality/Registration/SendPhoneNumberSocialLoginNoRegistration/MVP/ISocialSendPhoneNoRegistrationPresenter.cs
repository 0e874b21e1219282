/*
 * Presenter contract for the phone-number step of social login without registration.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP
{
    public interface ISocialSendPhoneNoRegistrationPresenter
    {
        void OnViewReady();

        /// <summary>
        /// Returns a Task so callers can await the continue action.
        /// </summary>
        Task ActionButtonContinue(string phoneNumber);

        void OnChangedPhoneNumber(string phoneNumber);

        void SetToken(string token);

        void SetSocialType(string socialType);

        /// <summary>
        /// Converts a social type string into a RegistrationTypeEnum value.
        /// </summary>
        RegistrationTypeEnum GetSocialType(string socialType);

        string GetPrivacyURL();
    }
}
