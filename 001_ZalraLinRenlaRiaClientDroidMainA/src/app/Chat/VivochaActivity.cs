using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat
{
    public class VivochaActivity
    {
        // The chat page, opened in the browser until the chat screen comes in.
        public static Intent CreateIntentForSection(Context context, bool isBack, string url, bool isFromSection = false, bool isFromToolbar = false)
        {
            return new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
        }
    }
}
