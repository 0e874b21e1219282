using System.Net;
using System.Threading;
using Android.App;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers
{
    // Offers the chat after the user has been idle on a section; each touch restarts the wait, an open dialog stops it.
    public class ChatAlertTrigger : IDismissListener
    {
        private const string ChatUrl = "https://n1.vivocha.com/a/renlaria/api/static/js/mhtml/?sid=YOUR_VIVOCHA_SID&datacollection=";

        private readonly string category;
        private readonly Activity activity;
        private Timer timer;

        public IChatViewDisplayer chatViewDisplayer;

        public ChatAlertTrigger(Fragment fragment, string category, Activity activity)
        {
            this.category = category;
            this.activity = activity;
            StartTimer();
        }

        public void StartTimer()
        {
            timer?.Dispose();
            timer = new Timer(_ => activity.RunOnUiThread(ShowChatAlert), null, UserInfoLogic.Instance.TimerChatInMills, Timeout.Infinite);
        }

        public void ResetTimer()
        {
            if (timer != null) StartTimer();
        }

        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        // The chat page that every way into the chat opens: it knows the user and the section's category.
        public static string SetUrlChat(string category) => UserSimLogic.Instance.UrlChat = ChatUrl + WebUtility.UrlEncode(VivoChatUtils.GenerateUrl(category));

        // The chat offer in place of the toolbar.
        public void ShowChatAlert() => (activity as BaseRenlaRiaActivity)?.ShowChatToolbar(true, SetUrlChat(category), chatViewDisplayer);

        public void DismissChatAlert() => (activity as BaseRenlaRiaActivity)?.ShowChatToolbar(false);

        public void DismissDialogEvent() => StartTimer();

        public void StopTimerEvent() => Stop();
    }
}
