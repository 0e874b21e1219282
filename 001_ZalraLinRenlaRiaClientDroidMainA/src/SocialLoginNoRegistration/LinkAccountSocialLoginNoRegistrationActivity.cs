/*
 * Collects a password that links a social login to an account for a user who has not registered,
 * with the logic held in a presenter. OnCreate reads the uuid, phone number and social token
 * extras from the starting intent and passes the tokens to the presenter. Each keystroke in the
 * password field is reported to the presenter, which answers through EnableSendButton. The submit
 * button sends the phone number and password. The presenter then drives the screen through the
 * view methods: toggling the loader, storing app and widget tokens, showing alerts, and opening
 * the main screen or closing this one.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP;
using Java.Lang;
using ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using Android.Text;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using Android.Content.PM;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.SocialLoginNoRegistration
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class LinkAccountSocialLoginNoRegistrationActivity : BaseUserActivity, ISocialLinkAccountNoRegistrationView, ITextWatcher
    {
        private LinearLayout mLoader;
        private ProgressDialog loader;

        private ISocialLinkAccountNoRegistrationPresenter presenter;

        private EditText etPassowrd;
        private Button btnSubmit;

        private string uuid;
        private string phoneNumber;

        /// <summary>
        /// Turns off the base activity's semaphore alert for this screen.
        /// </summary>
        protected override bool AllowSemaphoreAlert => false;

        protected override string ToolbarTitle => GetString(Resource.String.rm_registrationTitle);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.LinkAccountSocialLoginNoRegistrationActivity);

            // The presenter is created before the helper calls below because each of them uses it.
            presenter = new SocialLinkAccountNoRegistrationPresenter(this);

            etPassowrd = FindViewById<EditText>(Resource.Id.EtPassword);
            btnSubmit = FindViewById<Button>(Resource.Id.BtnSubmit);

            // InitComponents must run before SetPresenterComponents, because SetToken needs the
            // uuid that InitComponents reads from the intent.
            InitComponents();
            SetPresenterComponents();
            SetComponentsEvents();
            InitToolbarComponents();
        }

        private void InitComponents()
        {
            etPassowrd.AddTextChangedListener(this);

            uuid = Intent.GetStringExtra("uuid");
            phoneNumber = Intent.GetStringExtra("phoneNumber");
        }
        
        void SetPresenterComponents()
        {
            presenter.OnReady();
            // The social type and the three token extras go straight from the intent to the
            // presenter and are not kept in fields here.
            presenter.SetToken(uuid, Intent.GetStringExtra("socialType"), Intent.GetStringExtra("socialToken"), Intent.GetStringExtra("tokenVerifier"), Intent.GetStringExtra("fbToken"));
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    this.Finish();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public void AfterTextChanged(IEditable s)
        {          
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {            
        }

        /// <summary>
        /// The override is empty and does not call base, so the hardware back key does nothing
        /// here. The toolbar home item is the way out.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        public void EnableSendButton(bool enable)
        {
            btnSubmit.Enabled = enable;
        }

        /// <summary>
        /// Starts MainActivity, refreshes the app's widgets, then finishes this activity so that
        /// back does not return to the password form.
        /// </summary>
        public void LinkAccountOk()
        {
            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            GeneralTools.UpdateMyWidgets(this);
            this.Finish();
        }

        public void ManageException(System.Exception e)
        {
            ExceptionProvider.Instance.ProcessServerExpection(e, showErrorMessage: true);
        }

        /// <summary>
        /// Sends the whole current field text to the presenter on every change, not just the
        /// changed range.
        /// </summary>
        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            presenter.OnChangedPassword(etPassowrd.Text);
        }

        public void NavigateToDashboard() => LinkAccountOk();
        public void NavigateToLoginSection() => Finish();
        /// <summary>
        /// Stores both tokens through the credentials handler resolved at call time. Its setters
        /// return the handler, so the calls chain.
        /// </summary>
        public void SetTokenInApp(string tokenApp, string tokenWidget) => InterfacesResolver.Resolve<Common.Handlers.ICredentialsHandler>().SetTokenApp(tokenApp).SetTokenWidget(tokenWidget);
        public void UpdateLoader(bool isShow)
        {
            // Marshalled to the UI thread because the presenter may call this from a background
            // task. Showing a dialog replaces the reference kept in loader, and hiding it
            // dismisses the latest one.
            RunOnUiThread(() =>
            {
                if (isShow) loader = MyProgressDialog.CreateSimple(this);
                else loader.Dismiss();
            });
        }

        public void ShowSimpleAlert(string e)
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetMessage(e);
            // The alert cannot be dismissed by tapping outside it, so the user must press the OK
            // button, which closes it and does nothing else.
            builder.SetCancelable(false);
            builder.SetPositiveButton(GetString(Resource.String.Picker_Camera_OK), delegate (object senderAlert, DialogClickEventArgs args) { });
            builder.Show();
        }

        protected override void SetComponentsEvents()
        {
            btnSubmit.Click += (object b, System.EventArgs c) =>
            {
                // The phone number comes from the intent extra and the password is read at click
                // time.
                presenter.ActionButtonContinue(phoneNumber, etPassowrd.Text);
            };
        }
    }
}
