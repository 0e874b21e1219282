using Android.App;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    // The chat alert of a section, as AvailablePromotionsFragment (which imports this namespace) starts and stops it.
    // Utils/Helpers/ChatAlertHelper.cs is the fuller version of it, built once the sections it names are (issue 7 note).
    public static class ChatAlertHelper
    {
        public static void CreateChatAlertTrigger(AppCompatActivity activity, Fragment currFragment)
        {
            if (activity is BaseRenlaRiaActivity act && act.chatAlertTrigger == null)
            {
                act.chatAlertTrigger = new ChatAlertTrigger();
            }
        }

        public static void RemoveChatAlertTrigger(Activity activity)
        {
            if (activity is BaseRenlaRiaActivity act)
            {
                act.chatAlertTrigger = null;
            }
        }
    }
}
