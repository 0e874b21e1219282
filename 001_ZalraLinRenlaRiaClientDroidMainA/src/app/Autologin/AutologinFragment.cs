/*
 * Abstract base for autologin screens. It builds the biometric prompt, records that fingerprint
 * login is on, and shows a confirmation whose close button runs the subclass's
 * SuccessBiometricLogin. It also starts MainActivity, carrying any deep link and push-notification
 * data forward, and saves the outcome of a login. Subclasses must assign _context, since the
 * dialog, navigation and saving use it, and must call SetupBiometric before
 * AlertFingerPrintEnable, since biometricAuthManager starts out null.
 */
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Biometric;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;
using ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP;
using System;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using Android.Content;
using Android.App;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash;
using System.Threading.Tasks;
using Android.Content.PM;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using static ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.GeneralTools;
using Fragment = AndroidX.Fragment.App.Fragment;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Autologin
{
    public abstract class AutologinFragment<IAutologinPresenter> : BaseFragment<IAutologinPresenter>,
        IAutologinView, IProgressLoader, INavigateView
    {
        protected BaseActivity _context;
        protected BiometricAuthenticationManager biometricAuthManager;

        /// <summary>
        /// The cast throws if the hosting activity is not a BaseActivity.
        /// </summary>
        protected new BaseActivity Activity => (BaseActivity)base.Activity;

        public void AlertFingerPrintEnable()
        {
            biometricAuthManager.FingerprintAuthentication(GetString(Resource.String.enable_fingerprint_title));
        }

        protected void SetupBiometric(Action successAction, Action failedAction = null, Action errorAction = null,
            Action notEnrolledAction = null)
        {
            // Each call replaces the previous manager, so the callbacks from the latest call are
            // the ones used.
            biometricAuthManager = new BiometricAuthenticationManager(this, successAction, failedAction, errorAction,
                notEnrolledAction, null);
        }

        public void SetSuccedeed()
        {
            // The flag is stored before the dialog appears, so it stays set even if the user never
            // presses close.
            PreferencesHandler.Set("enable_fingerprint", true);
            AlertDialog.Builder alert = new AlertDialog.Builder(_context);
            View v = LayoutInflater.From(_context).Inflate(Resource.Layout.custom_title, null);
            TextView tv = v.FindViewById<TextView>(Resource.Id.tvTitle2);
            tv.SetText(Resource.String.fingerprint_success);
            alert.SetCustomTitle(v);
            alert.SetMessage(Resource.String.fingerprint_success_msg);
            // SuccessBiometricLogin returns a Task that this handler starts but does not await.
            alert.SetNegativeButton(Resource.String.close, (sender, e) => { SuccessBiometricLogin(); });
            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public abstract void ContinueLogin();

        protected abstract Task SuccessBiometricLogin();

        void INavigateView.NavigateToDashboard()
        {
            GoToDashboard();
        }

        protected void GoToDashboard()
        {
            Intent intent = new Intent(_context, typeof(MainActivity));
            // The deep link is stored in preferences rather than copied onto the new intent.
            if (!string.IsNullOrEmpty(_context.Intent.DataString))
            {
                PreferencesHandler.Set("SHARED_PREF_DEEPLINK", _context.Intent.DataString);
            }
            // Push-notification extras are forwarded only when the host is the splash screen; from
            // any other host MainActivity gets no such extras.
            if (_context is SplashActivity)
            {
                var idMessage =
                    (_context as SplashActivity).Intent.GetStringExtra("push_notification_extra_id_message");
                var action = (_context as SplashActivity).Intent.GetStringExtra("push_notification_extra_action");
                intent.PutExtra("push_notification_extra_id_message", idMessage);
                intent.PutExtra("push_notification_extra_action", action);
            }
            _context.StartActivity(intent);
            UpdateMyWidgets(_context);
            // Finishing after StartActivity removes the autologin host from the back stack, so
            // Back does not return to it.
            _context.Finish();
        }

        public abstract void NavigateToLoginSection();

        public void SaveForm(LoginInfo result, string username, string password, bool buttonChecked)
        {
            // When a password change is required, remember-me is forced off; for example, with
            // ChangePasswordRequired true and buttonChecked true, false is stored.
            if (!result.ChangePasswordRequired)
                PreferencesHandler.Set("login_remember_me", buttonChecked);
            else
                PreferencesHandler.Set("login_remember_me", false);
            CredentialHandler.SetTokenApp(result.Token);
            // The third argument is passed as null here.
            CredentialHandler.SetCretentials(username, password, null);
            UpdateMyWidgets(_context);
        }
    }
}
