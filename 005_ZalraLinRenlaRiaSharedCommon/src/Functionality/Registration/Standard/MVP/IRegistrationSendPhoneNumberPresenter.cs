/*
 * Presenter contract for phone entry, the privacy document, three social registration triggers and
 * a continue action taking the registration type, OAuth token and verifier. Unlike its siblings,
 * this continue returns void rather than a Task.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP
{
    public interface IRegistrationSendPhoneNumberPresenter
    {
        void OnChangedPhoneNumber(string phoneNumber);
        void OpenPrivacyDocument();
        void OnViewReady();
        void OnRegistrationSocialFacebook();
        void OnRegistrationSocialGoogle();
        void OnRegistrationSocialTwitter();
        string GetPrivacyURL();
        void ActionButtonContinue(RegistrationType registrationType, string OAuthToken, string OAuthVerifier);
    }
}
