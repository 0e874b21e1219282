/*
 * Runs the registration step where the user enters a verification code. It reads the token, phone
 * number, social flag and registration type from the launching intent and builds a presenter with
 * them. It then forwards each text change, submit tap, resend tap and help tap to that presenter.
 * The presenter's view-interface calls toggle the submit button, show the loader or alerts,
 * replace the token, or move on to the email screen. While the screen is in the foreground, SMS
 * retriever messages reach sendText, which fills in the code and submits it without a tap.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Text;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.app.RegistrationSetEmailMVP;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Receivers;
using ZalraLin.RenlaRia.Common;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode;
using ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.app.RegistrationVerifyCodeMVP
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Exported = false)]
    public class RegistrationVerifyCodeActivity : BasePublicActivity, IRegistrationVerifyCodeView, ITextWatcher, ISMSBroadcastReceiverListener
    {
        protected override string ToolbarTitle => GetString(Resource.String.verification_title);

        /// <summary>
        /// Each key's value equals its own name through nameof; CreateIntent and GetIntent use them
        /// as extra keys.
        /// </summary>
        public const string PHONE_NUMBER = nameof(PHONE_NUMBER);
        public const string TOKEN = nameof(TOKEN);
        public const string REGISTRATION_TYPE = nameof(REGISTRATION_TYPE);

        private TextView socialRegistrationTv;
        private EditText etOtpNumber;
        private Button btnSubmit;
        private IRegistrationVerifyCodePresenter presenter;
        private string token;
        private string tokenOTP;
        private string phoneNumber;
        private string registeredEmail;
        private TextView resendAgainTv;
        private TextView tvHelp;
        private RegistrationTypeEnum registrationType;
        private bool isFromLoginIconSocial = false;
        private bool isForeground;

        private bool isBack;
        private string urlBack;
        private SMSRetrieverManager smsRetrieverManager;


        /// <summary>
        /// Packs the arguments as intent extras, with the registration type stored as an int. The
        /// social flag uses a literal key that GetIntent must read with exactly the same string.
        /// </summary>
        public static Intent CreateIntent(Context context, string token, string phoneNumber, RegistrationTypeEnum registrationType, bool isFromLoginIconSocial = false)
        {
            var intent = new Intent(context, typeof(RegistrationVerifyCodeActivity));
            intent.PutExtra(TOKEN, token);
            intent.PutExtra(PHONE_NUMBER, phoneNumber);
            intent.PutExtra("IS_FROM_LOGIN_ICON_SOCIAL", isFromLoginIconSocial);
            intent.PutExtra(REGISTRATION_TYPE, (int)registrationType);

            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_registration_verification_code);

            InitToolbarComponents();
            // This private reader of the launch extras must run before the presenter is built,
            // because the presenter receives the fields it fills.
            GetIntent();

            presenter = new RegistrationVerifyCodePresenter(this, phoneNumber, this.token, this.registrationType);

            socialRegistrationTv = FindViewById<TextView>(Resource.Id.textViewSocialTypeRegistration);
            etOtpNumber = FindViewById<EditText>(Resource.Id.et_otp_number);
            btnSubmit = FindViewById<Button>(Resource.Id.btn_submit);
            resendAgainTv = FindViewById<TextView>(Resource.Id.resend_again_tv);
            tvHelp = FindViewById<TextView>(Resource.Id.tv_help);
            tvHelp.PaintFlags = PaintFlags.UnderlineText;

            // Registering the activity as a text watcher routes ITextWatcher.OnTextChanged below
            // to the presenter.
            etOtpNumber.AddTextChangedListener(this);

            SetComponentsEvents();

            UpdateViewFor(this.registrationType);
        }

        private void GetIntent()
        {
            token = Intent.GetStringExtra(TOKEN);
            phoneNumber = Intent.GetStringExtra(PHONE_NUMBER);
            isFromLoginIconSocial = Intent.GetBooleanExtra("IS_FROM_LOGIN_ICON_SOCIAL", false);
            // A missing extra yields 0. Enum.ToObject accepts any int, so an unknown value still
            // casts and UpdateViewFor hides the social label for it.
            int registrationTypeInt = Intent.GetIntExtra(REGISTRATION_TYPE, 0);
            registrationType = (RegistrationTypeEnum)Enum.ToObject(typeof(RegistrationTypeEnum), registrationTypeInt);
        }

        /// <summary>
        /// The handlers dereference the view fields, so OnCreate calls this only after every
        /// FindViewById.
        /// </summary>
        protected override void SetComponentsEvents()
        {
            etOtpNumber.TextChanged += (sender, args) =>
            {
                presenter.OnVerifyCodeValueChanged(etOtpNumber.Text);
            };
            // Submits with the token field as it is at tap time, which UpdateToken may have
            // replaced since the intent was read.
            btnSubmit.Click += (sender, args) => presenter.ActionButtonContinue(etOtpNumber.Text, token);
            resendAgainTv.Click += (sender, args) => presenter.CallServiceForSendCode();
            tvHelp.Click += (sender, args) => presenter.ActionOpenAssistance();
        }

        /// <summary>
        /// Clearing the field on every resume removes a code typed or filled earlier, and the
        /// change handlers pass the empty value on to the presenter.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            this.etOtpNumber.Text = "";
            StartListener();
            isForeground = true;
        }

        /// <summary>
        /// The manager is created once and reused across resumes. Each resume awaits
        /// SetAsyncListener again with this activity as the listener. Being async void, exceptions
        /// from it are not returned to OnResume.
        /// </summary>
        private async void StartListener()
        {
            if(smsRetrieverManager == null)
            {
                smsRetrieverManager = new SMSRetrieverManager(this);
            }
            await smsRetrieverManager.SetAsyncListener(this);
        }

        protected override void OnPause()
        {
            base.OnPause();
            // With this false, sendText ignores SMS messages that arrive while the screen is
            // paused.
            isForeground = false;
        }

        protected override void OnDestroy()
        {
            smsRetrieverManager.UnregisterSMSReceiver();
            base.OnDestroy();
        }

        /// <summary>
        /// Runs on every start. The social flag is handed over before OnViewReady so the presenter
        /// already has it when the view is reported ready.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            presenter.SetIsFromLoginIconSocial(this.isFromLoginIconSocial);
            presenter.OnViewReady();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // Request code 20 is the one OpenAssistance uses for the chat screen. Only OK results
            // are stored; isBack defaults to true when the extra is absent, and both values are
            // persisted under "is_back" and "url_back".
            if (requestCode == 20)
            {
                if ((int)resultCode == (int)Result.Ok)
                {
                    isBack = data.GetBooleanExtra("isBack", true);
                    urlBack = data.GetStringExtra("urlBack");
                    PreferencesHandler.Set("is_back", isBack);
                    PreferencesHandler.Set("url_back", urlBack);
                }

            }
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();

            AddBackToolbarIcon();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home is the back arrow added in InitToolbarComponents; it closes this screen.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }



        public override void OnBackPressed()
        {
            base.OnBackPressed();
        }

        public void CodeVerified(string tokenOTP, string registeredEmail)
        {
            this.tokenOTP = tokenOTP;
            // A null email is kept as an empty string in the field.
            this.registeredEmail = registeredEmail ?? "";
            
            var intent = RegistrationSetEmailActivity.CreateIntent(this, token, this.tokenOTP, registeredEmail, phoneNumber, registrationType, isFromLoginIconSocial);
            // These flags start the email step in a fresh task, so pressing back there does not
            // return to this screen.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask);
            StartActivity(intent);
        }

        public void EnabledButtonVerifyCode(bool enabled)
        {
            btnSubmit.Enabled = enabled;
        }

        public void ManageException(Exception e)
        {
            ExceptionProvider.Instance.ProcessServerExpection(e);
        }

        public void UpdateLoader(bool isShow)
        {
            Utility.ShowLoader(isShow, this);
        }

        public void ShowSimpleAlert(string e)
        {
            // The dialog can only be dismissed with its OK button, whose handler does nothing
            // beyond closing it.
            var builder = new AlertDialog.Builder(this);
            builder.SetMessage(e);
            builder.SetCancelable(false);
            builder.SetPositiveButton(GetString(Resource.String.okbutton), (senderAlert, args) =>
            {

            });

            builder.Show();
        }

        public void UpdateToken(string token)
        {
            this.token = token;
        }

        public void AfterTextChanged(IEditable s)
        {
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {
            
        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            presenter.OnVerifyCodeValueChanged(etOtpNumber.Text);
        }

        /// <summary>
        /// Called by the SMS listener. Outside the foreground the message is dropped. Otherwise the
        /// extracted code replaces the field text, which fires the change handlers, and a non-empty
        /// result is submitted at once with the current token.
        /// </summary>
        public void sendText(string message)
        {
           if(isForeground)
            {
                etOtpNumber.Text = ExtractOtpFromStringHelper.GetOtp(message);
                if(!etOtpNumber.Text.Equals(""))
                {
                    presenter.ActionButtonContinue(etOtpNumber.Text, token);
                }
            }
        }

        /// <summary>
        /// Google, Facebook and Apple get an icon and a label appended; any other type, including
        /// the default 0 read from a missing extra, hides the label.
        /// </summary>
        public void UpdateViewFor(RegistrationTypeEnum registrationType)
        {
            socialRegistrationTv.Visibility = ViewStates.Visible;
            switch (registrationType)
            {                
                case RegistrationTypeEnum.Google:
                    SetSocialTextViewValues(Resource.Drawable.ic_google_login, Resource.String.sign_in_google_button);
                    break;
                case RegistrationTypeEnum.Facebook:
                    SetSocialTextViewValues(Resource.Drawable.ic_social_facebook2, Resource.String.sign_in_facebook_button2);
                    break;
                case RegistrationTypeEnum.Apple:
                    SetSocialTextViewValues(Resource.Drawable.ic_social_apple, Resource.String.sign_in_apple_button);
                    break;
                default:
                    socialRegistrationTv.Visibility = ViewStates.Gone;
                    break;

            }
        }

        /// <summary>
        /// The drawable goes on the start side. The label is appended to the existing text, so the
        /// layout's text acts as a prefix, and a second call would append it again.
        /// </summary>
        private void SetSocialTextViewValues(int drawableResource, int stringResource)
        {
            socialRegistrationTv.SetCompoundDrawablesRelativeWithIntrinsicBounds(drawableResource, 0, 0, 0);
            socialRegistrationTv.Text += " " + GetString(stringResource);
        }

        public void OpenAssistance()
        {
            // isBack ends up false whichever branch runs, so the chat screen is always opened with
            // false. The value returned in its result is read back in OnActivityResult.
            if(isBack)
            {
                isBack = false;
            }
               
            var intent = App.Chat.VivochaActivity.CreateIntentForSection(this, isBack, ChatAlertTrigger.SetUrlChat(""));
            // Code 20 links this launch to the result handling in OnActivityResult.
            StartActivityForResult(intent, 20);
        }
    }
}
