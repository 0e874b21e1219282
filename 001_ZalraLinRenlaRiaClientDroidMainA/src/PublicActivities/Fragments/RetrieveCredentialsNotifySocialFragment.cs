/*
 * Tells the user which social accounts the number's account signs in with. Each time the page
 * becomes visible, a new presenter is built from the LoginSocial the code page left on the
 * activity, and it starts. It answers through UpdateSocialInfo and EnableButtonReturnToLogin. A
 * network's line is shown only when it has an account, and the back button closes the recovery
 * activity.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments.Abstracts;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NotifySocial;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NotifySocial.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP.Response;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Fragments
{
    // The account of the number has no password: it signs in with the social networks shown, and the user goes back to the login.
    public class RetrieveCredentialsNotifySocialFragment : BaseRetrieveCredentialsFragment, IRetrieveCredentialsNotifySocialView
    {
        private TextView tvSocialGoogle, tvSocialFacebook, tvSocialTwitter;
        private Button btBackToLogin;
        private IRetrieveCredentialsNotifySocialPresenter presenter;

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // Only a page that becomes visible rebuilds the presenter, so each visit reads the
                // activity's current LoginSocial.
                if (!value) return;
                presenter = new RetrieveCredentialsNotifySocialPresenter(this, Activity.LoginSocial);
                presenter.OnViewReady();
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_retrieve_credentials_notify_social, container, false);
            tvSocialGoogle = view.FindViewById<TextView>(Resource.Id.tvSocialGoogle);
            tvSocialFacebook = view.FindViewById<TextView>(Resource.Id.tvSocialFacebook);
            tvSocialTwitter = view.FindViewById<TextView>(Resource.Id.tvSocialTwitter);
            btBackToLogin = view.FindViewById<Button>(Resource.Id.btBackToLogin);
            btBackToLogin.Click += (sender, e) => Activity.Finish();
            // presenter is null until the page has been shown once.
            view.FindViewById(Resource.Id.tv_help).Click += (sender, e) => presenter.OpenAssistance();
            return view;
        }

        public void EnableButtonReturnToLogin(bool enabled) => btBackToLogin.Enabled = enabled;

        public void UpdateSocialInfo(LoginSocial loginSocial)
        {
            // When loginSocial is null, all three accounts are null and all three lines are
            // hidden.
            Show(tvSocialGoogle, Resource.String.sign_in_google_button, loginSocial?.GoogleLogin);
            Show(tvSocialFacebook, Resource.String.sign_in_facebook_button2, loginSocial?.FacebookLogin);
            Show(tvSocialTwitter, Resource.String.sign_in_twitter_button, loginSocial?.TwitterLogin);
        }

        private void Show(TextView view, int socialName, string account)
        {
            // The text is set even when the line is hidden: the network's name, then ": ", then
            // the account.
            view.Text = GetString(socialName) + ": " + account;
            view.Visibility = string.IsNullOrEmpty(account) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
