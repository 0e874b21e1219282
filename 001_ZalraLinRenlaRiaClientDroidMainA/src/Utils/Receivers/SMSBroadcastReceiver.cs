/*
 * Receives SMS Retriever broadcasts from Google Play services and passes a successfully retrieved
 * message text to the listener that was set.
 */
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Common.Apis;
using Android.OS;
using System;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers
{
    /// <summary>
    /// The manifest registration also lets the system create instances of this class. Those
    /// instances have no listener, so their OnReceive forwards nothing.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = true, Label = "SMS Receiver", Name = "zalralin.renlaRia.client.droid.mainapp.utils.receivers.SMSBroadcastReceiver")]
    [IntentFilter(new[] { "com.google.android.gms.auth.api.phone.SMS_RETRIEVED" }, Priority = (int)IntentFilterPriority.HighPriority)]
    public class SMSBroadcastReceiver : BroadcastReceiver
    {
        private const string Tag = nameof(SMSBroadcastReceiver);
        private const string IntentAction = "com.google.android.gms.auth.api.phone.SMS_RETRIEVED";

        private ISMSBroadcastReceiverListener listener;
        public void setListener(ISMSBroadcastReceiverListener listener)
        {

            this.listener = listener;
        }
        public override void OnReceive(Context context, Intent intent)
        {

            // Intents with any other action are ignored.
            if (IntentAction.Equals(intent.Action))
            {
                Bundle extras = intent.Extras;
                Statuses status = (Statuses)extras.Get(SmsRetriever.ExtraStatus);

                // Only Success forwards text. Timeout and any other status code do nothing, and a
                // missing listener drops the message.
                switch (status.StatusCode)
                {
                    case (int)CommonStatusCodes.Success:
                        string message = (String)extras.Get(SmsRetriever.ExtraSmsMessage);
                        if (listener != null) listener.sendText(message);
                        break;
                    case (int)CommonStatusCodes.Timeout:
                        break;
                }
            }
        }
    }
}
