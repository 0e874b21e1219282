using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // How the sections open the chat: on the chat page of the user's line (the url), remembering where they came from.
    public partial class VivochaActivity
    {
        public static Intent CreateIntentForSection(Context context, bool isBack, string url, bool isFromSection = false, bool isFromToolbar = false)
        {
            return new Intent(context, typeof(VivochaActivity)).PutExtra("url", url).PutExtra("isBack", isBack)
                .PutExtra("isFromSection", isFromSection).PutExtra("isFromToolbar", isFromToolbar);
        }
    }
}
