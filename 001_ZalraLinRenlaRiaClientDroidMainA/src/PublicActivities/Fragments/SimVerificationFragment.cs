/*
 * Confirms the phone line during sign-up with a one-time code. SendCode runs each time the page
 * becomes visible and on the resend button: it clears the field, registers this fragment with a
 * single SMSRetrieverManager, then asks UserRegistrationLogic to send the SMS. sendText, the
 * ISMSBroadcastReceiverListener callback, fills the field with the code extracted from the
 * message. The confirm button sends the field's text to UserRegistrationLogic and advances the
 * pager only on success. The manager is unregistered in OnDestroy.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // Third sign-up step: the code sent by SMS to the number when the page shows (read from the SMS when it arrives) confirms the line.
    public class SimVerificationFragment : BaseSignUpFragment, ISMSBroadcastReceiverListener
    {
        private EditText etVerificationCode;
        private SMSRetrieverManager smsRetrieverManager;

        public bool isSocial = false;

        public static SimVerificationFragment NewInstance() => new SimVerificationFragment();

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            // Only a true value requests a code, and it does so every time the page is shown
            // again. A false value only updates the base property.
            set
            {
                base.UserVisibleHint = value;
                if (value) SendCode();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_sign_up_sim_verification, container, false);
            etVerificationCode = view.FindViewById<EditText>(Resource.Id.etVerificationCode);
            view.FindViewById(Resource.Id.btResendCode).Click += (sender, e) => SendCode();
            view.FindViewById(Resource.Id.btConfirmCode).Click += async (sender, e) =>
            {
                // Only an exactly empty field is stopped here. Any other text, spaces included,
                // goes to the server check.
                if (etVerificationCode.Text == string.Empty)
                {
                    Toast.MakeText(Context, Resource.String.otp_error, ToastLength.Short).Show();
                    return;
                }
                // The loader is hidden after the await whatever the answer. On false the page
                // stays where it is, and this handler shows no message.
                Utility.ShowLoader(true, Activity);
                var confirmed = await UserRegistrationLogic.Instance.ConfirmPhoneNumber(etVerificationCode.Text);
                Utility.ShowLoader(false, Activity);
                if (confirmed) GoToNextPage();
            };
            return view;
        }

        private async void SendCode()
        {
            // The field is emptied first so that a code from an earlier request is not confirmed
            // against the new one.
            etVerificationCode.Text = "";
            // The manager is created on the first send only and reused by every resend.
            smsRetrieverManager ??= new SMSRetrieverManager(Activity);
            // The listener is registered before the SMS is requested, so it is already in place
            // when the message is sent.
            await smsRetrieverManager.SetAsyncListener(this);
            await UserRegistrationLogic.Instance.SendSimConfirmSms();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The manager is null here if no code was ever sent, hence the null check.
            smsRetrieverManager?.UnregisterSMSReceiver();
        }

        /// <summary>
        /// Replaces whatever the user typed with the code that GetOtp extracts from the message
        /// text.
        /// </summary>
        public void sendText(string message) => etVerificationCode.Text = ExtractOtpFromStringHelper.GetOtp(message);
    }
}
