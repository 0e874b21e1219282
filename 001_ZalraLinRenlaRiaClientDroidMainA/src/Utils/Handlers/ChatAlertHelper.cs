using Android.App;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // The chat alert of a section, as AvailablePromotionsFragment (which imports this namespace) starts and stops it:
    // hands on to Utils/Helpers/ChatAlertHelper.cs.
    public static class ChatAlertHelper
    {
        public static void CreateChatAlertTrigger(AppCompatActivity activity, Fragment currFragment) => Helpers.ChatAlertHelper.CreateChatAlertTrigger(activity, currFragment);

        public static void RemoveChatAlertTrigger(Activity activity) => Helpers.ChatAlertHelper.RemoveChatAlertTrigger(activity);
    }
}
