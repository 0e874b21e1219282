/*
 * Launcher activity without a toolbar that hosts SplashFragment.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Splash
{
    /// <summary>
    /// NoHistory keeps this activity off the back stack, so pressing back on the next screen does
    /// not return to the splash.
    /// </summary>
    [Activity(MainLauncher = true, NoHistory = true, Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : BaseActivity
    {
        protected override string Tag => nameof(SplashActivity);
        protected override bool IsToolbarVisible => false;
        protected override bool IsLayoutVisible => true;
        protected override bool IsDefaultWhiteBackground => false;

        protected override string GetToolbarTitle() => string.Empty;

        protected override void ContinueWithActivityCreation(Bundle savedInstanceState)
        {
            // Only on a fresh start, so a restored fragment is not added twice.
            if (savedInstanceState == null)
            {
                AddFragment(SplashFragment.NewInstance());
            }
        }
    }
}
