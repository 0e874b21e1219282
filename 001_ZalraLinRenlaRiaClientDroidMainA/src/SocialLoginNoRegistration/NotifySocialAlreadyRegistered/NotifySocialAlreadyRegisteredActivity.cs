/*
 * Tells the user which social accounts are already registered and offers a way back to login. The
 * facebook, google and twitter extras from the starting intent are copied into fields, and
 * UpdateSocialInfo shows each label and icon only when its value is non-empty. The button asks the
 * presenter to go to login, and the presenter calls back GoToLoginView.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Common.Functionality.Registration.NotifySocialAlreadyRegistered;
using ZalraLin.RenlaRia.Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP;
using ZalraLin.RenlaRia.Common.Models;
using System;
using Android.Content.PM;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.SocialLoginNoRegistration.NotifySocialAlreadyRegistered
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class NotifySocialAlreadyRegisteredActivity : BasePublicActivity, INotifySocialAlreadyRegisteredView
    {
        private INotifySocialAlreadyRegisteredPresenter presenter;

        private TextView socialFacebook;
        private TextView socialGoogle;
        private TextView socialTwitter;

        private ImageView facebookImg;
        private ImageView googleImg;
        private ImageView twitterImg;

        private Button btnGoToLogin;

        /// <summary>
        /// Display values for each social network, read from intent extras. Null or empty means
        /// that network is hidden.
        /// </summary>
        private string facebook;
        private string google;
        private string twitter;

        protected override string ToolbarTitle => GetString(Resource.String.SocialLogin_NoActiveSim_Title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.NotifySocialAlreadyRegisteredActivity);

            InitToolbarComponents();

            this.socialFacebook = FindViewById<TextView>(Resource.Id.SocialFacebook);
            this.socialGoogle = FindViewById<TextView>(Resource.Id.SocialGoogle);
            this.socialTwitter = FindViewById<TextView>(Resource.Id.SocialTwitter);

            this.facebookImg = FindViewById<ImageView>(Resource.Id.FacebookImg);
            this.googleImg = FindViewById<ImageView>(Resource.Id.GoogleImg);
            this.twitterImg = FindViewById<ImageView>(Resource.Id.TwitterImg);

            this.btnGoToLogin = FindViewById<Button>(Resource.Id.BtnGoToLogin);

            // The presenter is created before SetComponentsEvents so the click handler has one to
            // call.
            this.presenter = new NotifySocialAlreadyRegisteredPresenter(this);

            // InitComponents must come before UpdateSocialInfo, because the visibility checks read
            // the fields it fills from the intent.
            InitComponents();
            UpdateSocialInfo();
            SetComponentsEvents();
        }

        /// <summary>
        /// Empty without calling base, so the hardware back key is ignored and users leave through
        /// the login button or the toolbar home item.
        /// </summary>
        public override void OnBackPressed()
        {

        }

        protected override void OnStart()
        {
            base.OnStart();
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

        protected override void SetComponentsEvents()
        {
            this.btnGoToLogin.Click += async (sender, e) =>
            {
                // Navigation is left to the presenter, which is expected to call back
                // GoToLoginView.
                presenter.GoToLogin();
            };
        }

        private void InitComponents()
        {
            facebook = Intent.GetStringExtra("facebook");
            google = Intent.GetStringExtra("google");
            twitter = Intent.GetStringExtra("twitter");
        }

        public void UpdateSocialInfo()
        {
            // Each network's label and icon share one test. For example, facebook set to "x" and
            // twitter null shows the facebook pair and removes the twitter pair from the layout
            // (Gone, not Invisible).
            socialFacebook.Visibility = !string.IsNullOrEmpty(facebook) ? ViewStates.Visible : ViewStates.Gone;
            facebookImg.Visibility = !string.IsNullOrEmpty(facebook) ? ViewStates.Visible : ViewStates.Gone;

            socialGoogle.Visibility = !string.IsNullOrEmpty(google) ? ViewStates.Visible : ViewStates.Gone;
            googleImg.Visibility = !string.IsNullOrEmpty(google) ? ViewStates.Visible : ViewStates.Gone;

            socialTwitter.Visibility = !string.IsNullOrEmpty(twitter) ? ViewStates.Visible : ViewStates.Gone;
            twitterImg.Visibility = !string.IsNullOrEmpty(twitter) ? ViewStates.Visible : ViewStates.Gone;

            // The text is assigned even to hidden labels, where a null value simply gives an empty
            // view.
            socialFacebook.Text = facebook;
            socialGoogle.Text = google;
            socialTwitter.Text = twitter;
        }

        public void GoToLoginView()
        {
            var intent = new Intent(this, typeof(LoginActivity));
            // With ClearTop, if a LoginActivity is already in the task, the activities above it
            // are cleared and that instance is brought forward rather than stacking a new one.
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            // Finishes this screen so back from login does not return here.
            Finish();
        }
    }
}
