/*
 * Callback contract a social login manager reports to. It has one completion method per provider,
 * an error path and a loader toggle.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumber.MVP
{
    public interface IRegistrationSocialManagerDelegate
    {
        IRegistrationSendPhoneNumberView GetCurrentView();

        void OnFacebookLoginCompleted(string OAuthToken);

        void OnGoogleLoginCompleted(string OAuthToken);

        /// <summary>
        /// Apple completion passes an identifier rather than an OAuth token.
        /// </summary>
        void OnAppleLoginCompleted(string identifier);

        /// <summary>
        /// Twitter completion carries both a token and a verifier.
        /// </summary>
        void OnTwitterLoginCompleted(string OAuthToken, string OAuthVerifier);

        void RegistrationSocialError(string error);

        void LoaderOnView(bool show);
    }
}
