/*
 * Hosts the sign-in screen in portrait, without a toolbar, and resizes it for the soft keyboard.
 * It adds the LoginFragment only on first creation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class LoginActivity : BaseActivity
    {
        protected override string Tag => nameof(LoginActivity);
        protected override bool IsToolbarVisible => false;
        protected override bool IsLayoutVisible => true;
        protected override bool IsDefaultWhiteBackground => false;

        protected override string GetToolbarTitle() => GetString(Resource.String.login_title);

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // A saved state means the system is restoring the activity with its fragments, so
            // adding here again would stack a second LoginFragment.
            if (savedInstanceState == null)
            {
                AddFragment(LoginFragment.NewInstance());
            }
        }
    }
}
