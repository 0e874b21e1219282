using HockeyApp.Android;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts
{
    /// <summary>
    /// Custom
    /// Hockey crash listener.
    /// It always sends the crash report when the app crashes.
    /// </summary>
    public class AlwaysSendCrashListener : CrashManagerListener
    {
        /// <summary>
        /// Returning true uploads crash reports without first asking the user.
        /// </summary>
        public override bool ShouldAutoUploadCrashes()
        {
            return true;
        }
    }
}
