/*
 * Presenter contract for the standard registration phone-number screen, driven by view events.
 */
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP
{
    public interface IRegistrationSendPhoneNumberPresenter
    {
        void OnChangedPhoneNumber(string phoneNumber);

        void OpenPrivacyDocument();

        void OnViewReady();

        /// <summary>
        /// One entry point per social provider starts registration through that provider.
        /// </summary>
        void OnRegistrationSocialFacebook();

        void OnRegistrationSocialApple();

        void OnRegistrationSocialGoogle();

        void OnRegistrationSocialTwitter();

        string GetPrivacyURL();

        /// <summary>
        /// Continue takes the registration type together with an OAuth token and verifier, so one
        /// method serves every registration type.
        /// </summary>
        void ActionButtonContinue(RegistrationTypeEnum registrationType, string OAuthToken, string OAuthVerifier);
    }
}
