using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // The part of ChatAlertHelper.cs that the top-up screens call, built until the chat alert (ChatAlertHelper.cs
    // with its section fragments) joins the build; then this file leaves it.
    public static class ChatAlertHelper
    {
        public static void RemoveChatAlertTrigger(Android.App.Activity activity)
        {
            var act = activity as BaseRenlaRiaActivity;
            if (act != null)
            {
                act.ShowToolbarChat(false);
                act.chatAlertTrigger = null;
            }
        }
    }
}
