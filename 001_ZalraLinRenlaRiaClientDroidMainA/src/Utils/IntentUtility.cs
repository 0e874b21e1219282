/*
 * Opens the system screen for managing SIM profiles. This happens only when the platform is newer
 * than API 30 and some activity can handle that settings action; otherwise it does nothing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Firebase.Analytics;
using Plugin.CurrentActivity;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public static class IntentUtility
    {
        private const string TAG = nameof(IntentUtility);

        // http://androidxref.com/9.0.0_r3/xref/frameworks/base/core/java/android/provider/Settings.java#1874
        public const string MANAGE_ALL_SIM_PROFILES_SETTINGS = "android.settings.MANAGE_ALL_SIM_PROFILES_SETTINGS";

        public static void NavigateToSimProfilesSettings(Context context)
        {
            // Both conditions must hold. On an older platform, or when the action cannot be
            // resolved, nothing happens and the user gets no feedback.
            if ((int)Build.VERSION.SdkInt > 30 && CheckIntentAvailable(MANAGE_ALL_SIM_PROFILES_SETTINGS))
            {
                context.StartActivity(new Intent(MANAGE_ALL_SIM_PROFILES_SETTINGS));
            }            
        }

        public static bool CheckIntentAvailable(string action)
        {
            try
            {
                // Resolves the action against the current activity's package manager. Any
                // exception, including one from a null current activity, is reported as
                // unavailable.
                return new Intent(action).ResolveActivity(CrossCurrentActivity.Current.Activity.PackageManager) != null;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
