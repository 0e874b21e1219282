/*
 * Splash view contract combining the autologin view, the progress loader and navigation.
 */
using ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP;
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Splash.MVP
{
    public interface ISplashView : IAutologinView, IProgressLoader, INavigateView
    {
        /// <summary>
        /// Random alphanumeric generation and token encryption with a key are requested from the
        /// view.
        /// </summary>
        string GenerateRandomAlphanumerics(int length);
        string GenerateEncryptedToken(string inputToEncrypt, string key);
        /// <summary>
        /// The update pop-up receives its title, description, days and version as strings.
        /// </summary>
        void ShowPopupUpdateVersion(string title, string description, string days, string version);
        void GoToStore();
        void GoToVideoTutorial();
        void GoToPrivacyAndConditions();
    }
}
