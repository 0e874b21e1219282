using Android.App;
using Android.Content;
using Firebase.Messaging;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Notification;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Firebase
{
    // Receives the push messages: each becomes a notification that opens the app on the message's action.
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService, IMessagingServices
    {
        public override void OnMessageReceived(RemoteMessage message)
        {
            NotificationUtil.ManageNotification(this, message.Data, message.MessageId, this);
        }

        // A new token has to be registered with the backend the next time the dashboard shows.
        public override void OnNewToken(string token)
        {
            new PreferencesHandler().Set("call_service_for_save_firebase_token", true);
        }

        public void SendMessagingBroadcast(Intent intent, int badgeNumber)
        {
            SendBroadcast(intent);
        }
    }
}
