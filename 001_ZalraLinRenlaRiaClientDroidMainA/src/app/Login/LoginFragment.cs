/*
 * Connects the sign-in form to a LoginPresenter. The fields are exposed through properties the
 * presenter reads and writes, and the login button hands control to it. After a successful
 * sign-in, this class decides between offering fingerprint sign-in and going to the dashboard. The
 * stored username and the remember-me flag prefill the form.
 */
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Autologin;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.Functionality.Login;
using ZalraLin.RenlaRia.Common.Functionality.Login.MVP;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login
{
    public class LoginFragment : AutologinFragment<ILoginPresenter>, ILoginView
    {
        private EditText etUsername;
        private EditText etPassword;
        private CheckBox cbRememberMe;
        private Button btLogin;
        private TextView tvLiteLogin;

        protected override string FRAGMENT_TAG => nameof(LoginFragment);
        protected override bool isMainChildFragment => true;
        protected override int Layout => Resource.Layout.fragment_login;

        public static LoginFragment NewInstance() => new LoginFragment();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Stores the hosting activity in the inherited _context before the presenter is built.
            _context = Activity;
            Presenter = new LoginPresenter(this);
        }

        protected override void InitUiRefs(View view)
        {
            etUsername = view.FindViewById<EditText>(Resource.Id.etUsername);
            etPassword = view.FindViewById<EditText>(Resource.Id.etPassword);
            cbRememberMe = view.FindViewById<CheckBox>(Resource.Id.cbRememberMe);
            btLogin = view.FindViewById<Button>(Resource.Id.btLogin);
            tvLiteLogin = view.FindViewById<TextView>(Resource.Id.tvLiteLogin);
            // Sign-up opens its own activity directly, without going through the presenter.
            view.FindViewById(Resource.Id.tvSignUp).Click += (sender, e) => StartActivity(new Android.Content.Intent(Activity, typeof(PublicActivities.SignUpActivity)));
        }

        protected override void SetupComponents()
        {
            etUsername.Text = CredentialHandler.GetUsername();
            // The remember-me flag comes from the login_remember_me preference. CallSaveForm later
            // passes the box's current state to SaveForm together with the typed credentials.
            cbRememberMe.Checked = PreferencesHandler.GetBoolean("login_remember_me");
            btLogin.Click += async (sender, e) => await Presenter.OnLoginButtonClicked();
            // The three callbacks after SetSuccedeed all call SuccessBiometricLogin, so each of
            // those outcomes goes to the dashboard the same way.
            SetupBiometric(SetSuccedeed, () => SuccessBiometricLogin(), () => SuccessBiometricLogin(), () => SuccessBiometricLogin());
        }

        /// <summary>
        /// Reads and sets the lite-login label's visibility. Hidden means Gone, so the label takes
        /// no space.
        /// </summary>
        public bool visibilityLabelAppSemplified
        {
            get => tvLiteLogin.Visibility == ViewStates.Visible;
            set => tvLiteLogin.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }

        public string usernameForm { get => etUsername.Text; set => etUsername.Text = value; }
        public string passwordForm { get => etPassword.Text; set => etPassword.Text = value; }
        public string errorUsernameMandatory => GetString(Resource.String.login_error_username_mandatory);
        public string errorPasswordMandatory => GetString(Resource.String.login_error_password_mandatory);

        public void CallSaveForm(LoginInfo response) => SaveForm(response, usernameForm, passwordForm, cbRememberMe.Checked);

        public void GoToPasswordRecoveryView() => StartActivity(new Android.Content.Intent(Activity, typeof(PublicActivities.RetrieveCredentialsActivity)));

        // After a sign-in with "Ricordami" the fingerprint sign-in is offered while it is off; declined, the dashboard.
        public async Task ShowBiometricsDialog()
        {
            // enable_fingerprint is read with a default of false, so the first sign-in with the
            // box checked shows the prompt. With the box unchecked, the prompt is never shown from
            // here.
            if (cbRememberMe.Checked && !PreferencesHandler.GetBoolean("enable_fingerprint", false)) AlertFingerPrintEnable();
            else await Presenter.GoToDashboard();
        }

        // Deep links are kept for the dashboard by GoToDashboard.
        public void HandleDeeplink()
        {
        }

        /// <summary>
        /// Both autologin hooks only hide the progress loader and leave the user on the form.
        /// </summary>
        public override void ContinueLogin() => ShowProgressLoader(false);

        public override void NavigateToLoginSection() => ShowProgressLoader(false);

        protected override Task SuccessBiometricLogin() => Presenter.GoToDashboard();
    }
}
