/*
 * Sets the new password at the end of recovery. Both fields report every change to the presenter,
 * which enables the confirm button and reports the strength. That strength is shown from the
 * password_strength string array. Once the password is set, ResendCredentialsSetPasswordOK starts
 * the login flow. The flow ends either on the dashboard or by closing the recovery activity.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // Last recovery step: the new password, typed twice, with its strength as the backend rates it; then on to the dashboard.
    public class RetrieveCredentialsNewPasswordFragment : BaseRetrieveCredentialsFragment, IRetrieveCredentialsNewPasswordView
    {
        private Button btConfirmPassword;
        private TextView tvPasswordStrength;
        private IRetrieveCredentialsNewPasswordPresenter presenter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_retrieve_credentials_new_password, container, false);
            var etNewPassword = view.FindViewById<EditText>(Resource.Id.etNewPassword);
            var etConfirmPassword = view.FindViewById<EditText>(Resource.Id.etConfirmPassword);
            btConfirmPassword = view.FindViewById<Button>(Resource.Id.btConfirmPassword);
            tvPasswordStrength = view.FindViewById<TextView>(Resource.Id.tvPasswordStrength);
            presenter = new RetrieveCredentialsNewPasswordPresenter(this, false);
            etNewPassword.TextChanged += (sender, e) => presenter.PasswordValueChanged(etNewPassword.Text);
            etConfirmPassword.TextChanged += (sender, e) => presenter.RepeatPasswordValueChanged(etConfirmPassword.Text);
            btConfirmPassword.Click += async (sender, e) => await presenter.ActionButtonSetPassword();
            view.FindViewById(Resource.Id.tv_help).Click += (sender, e) => presenter.ActionOpenAssistance();
            presenter.OnViewReady();
            return view;
        }

        public void EnableSetPasswordButton(bool enabled) => btConfirmPassword.Enabled = enabled;

        public void UpdatePasswordSecurityLevel(PasswordStrengthEnum passwordStrength) =>
            Activity.RunOnUiThread(() => tvPasswordStrength.Text = Resources.GetStringArray(Resource.Array.password_strength)[(int)passwordStrength]);

        /// <summary>
        /// async void, so an exception in the login flow returns to no caller.
        /// </summary>
        public async void ResendCredentialsSetPasswordOK() => await presenter.FlowLoginToDashboard();

        public void UpdateTokenAutologin(string tokenAutologin)
        {
        }

        public void NavigateToDashboard() => Activity.GoToDashboard();

        /// <summary>
        /// Closes the recovery activity and returns to the screen below it.
        /// </summary>
        public void NavigateToLoginSection() => Activity.Finish();
    }
}
