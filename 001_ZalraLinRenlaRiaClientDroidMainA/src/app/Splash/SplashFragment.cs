/*
 * Startup screen. OnCreate sets _context to the host activity and creates the presenter.
 * SetupComponents registers biometric callbacks: success leads to the presenter's GoToDashboard,
 * and the other three outcomes go to ContinueLogin and then the presenter's GoToLogin. On every
 * resume the presenter's CheckInitialApp chooses the next step and calls back into this view for
 * navigation, the update popup or the token helpers. GoTo starts the target activity and finishes
 * this one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Autologin;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.PrivacyAndConditions;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Cryptography;
using ZalraLin.RenlaRia.Client.Droid.MainApp.VideoTutoial;
using ZalraLin.RenlaRia.Common.Functionality.Splash;
using ZalraLin.RenlaRia.Common.Functionality.Splash.MVP;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash
{
    public class SplashFragment : AutologinFragment<ISplashPresenter>, ISplashView
    {
        protected override string FRAGMENT_TAG => nameof(SplashFragment);
        protected override bool isMainChildFragment => true;
        protected override int Layout => Resource.Layout.fragment_splash;

        public static SplashFragment NewInstance() => new SplashFragment();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // _context is used by every callback below, so it must be set before the presenter can
            // call back.
            _context = Activity;
            Presenter = new SplashPresenter(this);
        }

        protected override void InitUiRefs(View view)
        {
        }

        protected override void SetupComponents()
        {
            // The first callback is the success path; the remaining three all fall back to
            // ContinueLogin.
            SetupBiometric(() => SuccessBiometricLogin(), ContinueLogin, ContinueLogin, ContinueLogin);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, not only the first one, so the start-up check repeats when the
            // user returns to this screen.
            Presenter.CheckInitialApp();
        }

        public string GenerateRandomAlphanumerics(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            var random = new Random();
            // Draws length characters, with replacement, from the 62-character alphabet. A length
            // of 0 gives "", and each call makes a new Random.
            return new string(Enumerable.Range(0, length).Select(i => chars[random.Next(chars.Length)]).ToArray());
        }

        /// <summary>
        /// Delegates to AesCryptoUtlity.Encrypt with the key the presenter supplies.
        /// </summary>
        public string GenerateEncryptedToken(string inputToEncrypt, string key) => AesCryptoUtlity.Encrypt(inputToEncrypt, key);

        public void ShowPopupUpdateVersion(string title, string description, string days, string version)
        {
            // The dialog cannot be cancelled, so the user must choose one of the three buttons.
            // Only remind-later passes days back to the presenter.
            _context.RunOnUiThread(() => new AlertDialog.Builder(_context)
                .SetTitle(title)
                .SetMessage(description)
                .SetCancelable(false)
                .SetPositiveButton(Resource.String.update_popup_update, (s, e) => Presenter.HandleButtonAlertPopup(ActionPopupUpdate.UPDATE, version))
                .SetNeutralButton(Resource.String.update_popup_remind_later, (s, e) => Presenter.HandleButtonAlertPopup(ActionPopupUpdate.REMIND_ME_LATER, version, days))
                .SetNegativeButton(Resource.String.update_popup_no, (s, e) => Presenter.HandleButtonAlertPopup(ActionPopupUpdate.NO_UPDATE, version))
                .Show());
        }

        public void GoToStore() => Utility.OpenStore(_context);

        public void GoToVideoTutorial() => GoTo(typeof(VideoTutorialActivity));

        public void GoToPrivacyAndConditions() => GoTo(typeof(PrivacyAndConditionsActivity));

        /// <summary>
        /// Login is not opened directly: the presenter decides, and it may call
        /// NavigateToLoginSection.
        /// </summary>
        public override void ContinueLogin() => Presenter.GoToLogin();

        public override void NavigateToLoginSection() => GoTo(typeof(LoginActivity));

        private void GoTo(Type activity)
        {
            // A link opened while signed out is kept, as GoToDashboard keeps it, for the dashboard after sign-in.
            if (!string.IsNullOrEmpty(_context.Intent.DataString)) PreferencesHandler.Set("SHARED_PREF_DEEPLINK", _context.Intent.DataString);
            // The target is started before this activity finishes, so back from the target does
            // not return to the splash.
            _context.StartActivity(new Intent(_context, activity));
            _context.Finish();
        }

        /// <summary>
        /// The biometric success path hands control to the presenter's dashboard navigation.
        /// </summary>
        protected override Task SuccessBiometricLogin() => Presenter.GoToDashboard();
    }
}
