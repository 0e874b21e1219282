/*
 * Manages the SMS Retriever flow for one Activity. SetListener, or its async variant, asks Play
 * services to start listening. On success, SuccessListener swaps in a fresh SMSBroadcastReceiver
 * carrying the caller's listener and registers it on the activity. smsReceiver and
 * isAlreadyRegistered are shared state between the manager and SuccessListener, which keep at most
 * one receiver registered at a time.
 */
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Common.Apis;
using Android.Gms.Tasks;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers
{
    public class SMSRetrieverManager
    {
        private static readonly string SMS_RETRIEVED = "com.google.android.gms.auth.api.phone.SMS_RETRIEVED";

        private SmsRetrieverClient smsClient;
        private Activity activity;
        public SMSBroadcastReceiver smsReceiver;
        /// <summary>
        /// Guards against registering or unregistering the receiver twice.
        /// </summary>
        private bool isAlreadyRegistered = false;

        public SMSRetrieverManager(Activity activity)
        {
            this.activity = activity;
            // smsClient stays null when the availability check fails. SetListener then does
            // nothing, and no receiver is ever created.
            if (Utility.IsGmsAvailable(activity))
            {
                smsClient = SmsRetriever.GetClient(this.activity);
            }
        }


        public void SetListener(ISMSBroadcastReceiverListener listener)
        {
            if (smsClient != null)
            {
                Android.Gms.Tasks.Task task = smsClient.StartSmsRetriever();
                task.AddOnSuccessListener(new SuccessListener(listener,this));
                task.AddOnFailureListener(new FailureListener());
            }
        }

        /// <summary>
        /// The await completes once the retriever has been started and its listeners attached, not
        /// when an SMS arrives.
        /// </summary>
        public async System.Threading.Tasks.Task SetAsyncListener(ISMSBroadcastReceiverListener listener)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                if (smsClient != null)
                {
                    Android.Gms.Tasks.Task task = smsClient.StartSmsRetriever();
                    task.AddOnSuccessListener(new SuccessListener(listener, this));
                    task.AddOnFailureListener(new FailureListener());
                }
            });
        }

        public void RegisterSMSReceiver()
        {
            if (IsAbleToReceive() && !isAlreadyRegistered)
            {
                // SmsRetriever.SendPermission limits the broadcasts this receiver accepts to
                // senders that hold that permission.
                activity.RegisterReceiver(smsReceiver, new IntentFilter(SMS_RETRIEVED), SmsRetriever.SendPermission, null);
                isAlreadyRegistered = true;

            }
        }


        private bool IsAbleToReceive()
        {
            return smsReceiver != null;
        }

        /// <summary>
        /// Exceptions from UnregisterReceiver, for example a receiver that is not registered, are
        /// discarded. The finally block clears the flag in every case.
        /// </summary>
        public void UnregisterSMSReceiver()
        {
            if (IsAbleToReceive() && isAlreadyRegistered)
            {
                try
                {
                    activity.UnregisterReceiver(smsReceiver);
                }
                catch(Exception botheredException)

                {
                    /*suppress*/
                }
                finally
                {
                    isAlreadyRegistered = false;
                }
                
            }
        }
    }

    public class SuccessListener : Java.Lang.Object, IOnSuccessListener
    {
        readonly ISMSBroadcastReceiverListener listener;
        readonly SMSRetrieverManager smsRetrieverManager;

        public SuccessListener(ISMSBroadcastReceiverListener listener, SMSRetrieverManager smsRetrieverManager)
        {
            this.listener = listener;
            this.smsRetrieverManager = smsRetrieverManager;
        }
        /// <summary>
        /// Order matters: the old receiver is unregistered before smsReceiver is replaced, so it is
        /// not left registered without a reference. The new receiver gets its listener before
        /// registration, so no message arrives to a receiver without one.
        /// </summary>
        public void OnSuccess(Java.Lang.Object result)
        {
            smsRetrieverManager.UnregisterSMSReceiver();
             var receiver = new SMSBroadcastReceiver();
            smsRetrieverManager.smsReceiver = receiver;
            receiver.setListener(listener);
            smsRetrieverManager.RegisterSMSReceiver();
        }
    }
    public class FailureListener : Java.Lang.Object, IOnFailureListener
    {
        /// <summary>
        /// Failures to start the retriever are ignored, so no receiver is registered.
        /// </summary>
        public void OnFailure(Java.Lang.Exception e)
        {
        }
    }

}
