/*
 * Runs the code-entry step of SIM association. Each time the page becomes visible, it registers an
 * SMS listener, clears the code field and asks UserSimAssociationLogic to send a confirmation SMS.
 * An arriving message comes back through sendText, which puts the extracted code into the field.
 * Submit checks that the field is not empty, confirms the code and moves to the next page when the
 * result is true. A chat link either shows a reason dialog or, after OnActivityResultVivocha has
 * recorded a return state, reopens the chat activity with the stored URL.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class NotAssociatedSimVerificationFragment : ProgressChildFragment, ISMSBroadcastReceiverListener
    {
        #region - Components

        private EditText etVerificationCode;
        private Button btnSubmit;
        private Button btnResendCode;
        private TextView openChat;

        /// <summary>
        /// Set by OnActivityResultVivocha; while true, the next tap on the chat link reopens the
        /// chat with urlBack instead of showing the reason dialog.
        /// </summary>
        private bool isBack = false;
        private string urlBack;
        /// <summary>
        /// Request code passed to StartActivityForResult when the chat activity is launched.
        /// </summary>
        public const int REQUEST_START_VIVOCHA = 20;
        #endregion

        /// <summary>
        /// Created lazily by the first StartListener and reused afterwards, so resends do not build
        /// new managers; it is unregistered in OnDestroy.
        /// </summary>
        private SMSRetrieverManager smsRetrieverManager;

        #region - Constructor

        public static NotAssociatedSimVerificationFragment NewInstance()
        {
            return new NotAssociatedSimVerificationFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        #endregion

        
        /// <summary>
        /// Every time visibility turns true, the whole OTP sequence restarts, so leaving the page
        /// and coming back sends a new SMS.
        /// </summary>
        public override bool UserVisibleHint {
            get => base.UserVisibleHint;
            set {
                base.UserVisibleHint = value;
                if (value)
                {
                    StartSmsManager();
                }
            }
        }

        /// <summary>
        /// Listener registration is started before the SMS request, and the field is cleared so
        /// that a code from an earlier attempt is not submitted.
        /// </summary>
        private void StartSmsManager()
        {
            StartListener();

            //Clear otp field
            etVerificationCode.Text = "";
            CallOtpService();
        }

        #region - Override

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.not_associated_sim_vertification_layout, container, false);
            etVerificationCode = view.FindViewById<EditText>(Resource.Id.etVerificationCode);
            etVerificationCode.InputType = Android.Text.InputTypes.ClassNumber;
            btnResendCode = view.FindViewById<Button>(Resource.Id.btnResendCode);
            btnSubmit = view.FindViewById<Button>(Resource.Id.btnSubmit);
            openChat = view.FindViewById<TextView>(Resource.Id.openChat);
            SetupComponents();
            return view;
        }

        #endregion

        public override void OnResume()
        {
            base.OnResume();
        }

        /// <summary>
        /// async void, so callers go on without waiting for SetAsyncListener to finish.
        /// </summary>
        private async void StartListener()
        {
            if (smsRetrieverManager == null)
            {
                smsRetrieverManager = new SMSRetrieverManager(Activity);
            }
            // Passes this fragment as the listener, so the text of a received message reaches
            // sendText.
            await smsRetrieverManager.SetAsyncListener(this);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The manager exists only if the page became visible at least once, hence the check.
            if (smsRetrieverManager != null)
            {
                smsRetrieverManager.UnregisterSMSReceiver();
            }
        }


        #region - Private methods

        private void SetupComponents()
        {
            var content = new SpannableString(GetString(Resource.String.send_phone_number_chat_called));
            // The underline spans the whole text, from 0 to Length, so the label reads as a link.
            content.SetSpan(new UnderlineSpan(), 0, content.Length(), 0);
            openChat.TextFormatted = content;

            // Resend repeats the visibility sequence: listener, cleared field, new SMS request.
            btnResendCode.Click += (sender, e) =>
            {
                StartSmsManager();
            };
            btnSubmit.Click += BtnSubmit_Click;
            openChat.Click += OpenChat_Click;
        }

        #endregion

        private void CallOtpService()
        {
            Activity.RunOnUiThread(() =>
            {
                // The progress dialog is created on the UI thread and dismissed by the
                // continuation after the send task finishes.
                var dialog = MyProgressDialog.CreateSimple(Activity);

                UserSimAssociationLogic.Instance.SendSimConfirmSms().ContinueWith(arg =>
                {
                    arg.Wait();
                    dialog.Dismiss();
                });

            });


        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            // Only a non-empty code is sent; otherwise CheckFormData has already shown a toast.
            if (CheckFormData())
            {
                var dialog = MyProgressDialog.CreateSimple(Activity);
                UserSimAssociationLogic.Instance.ConfirmPhoneNumber(etVerificationCode.Text)
               .ContinueWith(arg =>
               {
                   // On false the page stays and only the dialog closes; navigation is posted to
                   // the UI thread because the continuation may run elsewhere.
                   if (arg.Result)
                   {
                       Activity.RunOnUiThread(
                           () =>
                           {
                               GoToNextPage();
                           });
                   }

                   dialog.Dismiss();
               });
            }
        }

        public void OnActivityResultVivocha(int requestCode, Result resultCode, Intent data)
        {
            // If the returned intent has no "isBack" extra, it counts as true.
            isBack = data.GetBooleanExtra("isBack", true);
            urlBack = data.GetStringExtra("urlBack");
        }

        private void OpenChat_Click(object sender, EventArgs e)
        {
            if (isBack)
            {
                // Resetting before launch makes the direct reopen one-shot; later taps show the
                // reason dialog unless the chat returns again.
                isBack = false;
                Intent intent = new Intent(Activity, typeof(VivochaActivity));
                intent.PutExtra("isBack", isBack);
                intent.PutExtra("url", urlBack);
                StartActivityForResult(intent, REQUEST_START_VIVOCHA);
            }
            else
            {
                VivochaReasonContactDialog.NewInstance(Activity).Show(Activity.SupportFragmentManager, nameof(VivochaReasonContactDialog));
            }
        }

        private bool CheckFormData()
        {
            string otpCode = etVerificationCode.Text;

            // 0 is only a placeholder; it is read only when isFormOk is false, and by then it has
            // been set.
            int errorMessage = 0;

            bool isFormOk = true;

            // Only the exact empty string is rejected: "" shows otp_error and returns false, while
            // " " passes.
            if (otpCode == string.Empty)
            {
                isFormOk = false;
                errorMessage = Resource.String.otp_error;
            }

            if (!isFormOk)
            {
                Toast.MakeText(Context, errorMessage, ToastLength.Short).Show();
            }

            return isFormOk;
        }

        /// <summary>
        /// Listener callback that overwrites the field with the code extracted from the full SMS
        /// text; the user still has to press submit.
        /// </summary>
        public async void sendText(string message)
        {
            etVerificationCode.Text = ExtractOtpFromStringHelper.GetOtp(message);
        }
    }
}
