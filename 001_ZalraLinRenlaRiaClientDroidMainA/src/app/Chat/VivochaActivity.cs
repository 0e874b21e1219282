using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat
{
    // The chat screen under the name the newer sections import: UserActivities.VivochaActivity.
    public class VivochaActivity
    {
        public static Intent CreateIntentForSection(Context context, bool isBack, string url, bool isFromSection = false, bool isFromToolbar = false)
            => UserActivities.VivochaActivity.CreateIntentForSection(context, isBack, url, isFromSection, isFromToolbar);
    }
}
