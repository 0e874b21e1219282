/*
 * Handles the one-time code of recovery. Each time the page becomes visible, SendCode builds a new
 * presenter from the id and phone number the first page left on the activity. It then clears the
 * field, awaits the SMS listener's registration, and starts the presenter. An arriving SMS fills
 * the field through sendText. Confirm sends the code with the activity's current id. Success moves
 * to the new password page; a social-only account stores LoginSocial and moves to the social
 * notice. OnDestroy unregisters the SMS receiver.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // Second recovery step: the code sent by SMS when the page shows (read from the SMS when it arrives), again on request, or by e-mail.
    public class RetrieveCredentialsOTPFragment : BaseRetrieveCredentialsFragment, IRetrieveCredentialsOTPView, ISMSBroadcastReceiverListener
    {
        private EditText etVerificationCode;
        private Button btConfirmCode;
        private IRetrieveCredentialsOTPPresenter presenter;
        /// <summary>
        /// Created on the first showing and reused on later ones, so repeated visits register
        /// through the same manager.
        /// </summary>
        private SMSRetrieverManager smsRetrieverManager;

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // Every showing runs SendCode again, with a fresh presenter and an empty field.
                if (value) SendCode();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_retrieve_credentials_otp, container, false);
            etVerificationCode = view.FindViewById<EditText>(Resource.Id.etVerificationCode);
            btConfirmCode = view.FindViewById<Button>(Resource.Id.btConfirmCode);
            // presenter is null until the page is first shown, so edits before that are ignored.
            etVerificationCode.TextChanged += (sender, e) => presenter?.OnOTPValueChanged(etVerificationCode.Text);
            // Reads the id as it is now on the activity, which UpdateUIDVerifyCode may have
            // replaced.
            btConfirmCode.Click += (sender, e) => presenter.ActionButtonContinue(etVerificationCode.Text, Activity.UidVerifyCode);
            view.FindViewById(Resource.Id.btResendCode).Click += (sender, e) => presenter.ResendOTP();
            view.FindViewById(Resource.Id.btSendCodeByMail).Click += (sender, e) => presenter.SendOTPOnMail();
            view.FindViewById(Resource.Id.tv_help).Click += (sender, e) => presenter.ActionOpenAssistance();
            return view;
        }

        /// <summary>
        /// Called from the setter as async void. The presenter is assigned before the await, so the
        /// button handlers can use it during listener setup.
        /// </summary>
        private async void SendCode()
        {
            presenter = new RetrieveCredentialsSendOTPPresenter(this, Activity.UidVerifyCode, Activity.PhoneNumber);
            // Cleared so that a code from an earlier visit is not resubmitted.
            etVerificationCode.Text = "";
            smsRetrieverManager ??= new SMSRetrieverManager(Activity);
            await smsRetrieverManager.SetAsyncListener(this);
            // Runs only after the listener has been set, so the listener is in place before the
            // presenter starts.
            presenter.OnViewReady();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The null check covers a page destroyed without ever being shown, when no manager
            // exists.
            smsRetrieverManager?.UnregisterSMSReceiver();
        }

        /// <summary>
        /// The helper pulls the code out of the SMS text. Setting the field fires TextChanged,
        /// which passes the code on to the presenter.
        /// </summary>
        public void sendText(string message) => etVerificationCode.Text = ExtractOtpFromStringHelper.GetOtp(message);

        public void EnabledButtonSendOTP(bool enabled) => btConfirmCode.Enabled = enabled;

        public void UpdateUIDVerifyCode(string UIDVerifyCode) => Activity.UidVerifyCode = UIDVerifyCode;

        public void OTPVerified() => Activity.GoToPage(RetrieveCredentialsPagerAdapter.TAB_NEW_PASSWORD);

        public void NotifyLoginSocial()
        {
            // Stored before the move, because the social page builds its presenter from it when
            // shown.
            Activity.LoginSocial = presenter.RetrieveLoginSocial();
            Activity.GoToPage(RetrieveCredentialsPagerAdapter.TAB_NOTIFY_SOCIAL);
        }
    }
}
