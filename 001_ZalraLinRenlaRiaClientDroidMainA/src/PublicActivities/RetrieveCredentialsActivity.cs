using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP.Response;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities
{
    // Recovery of the credentials when the sign-in asks for a new password, one page a step: the number, the SMS code, the new password
    // (or, for an account that signs in with a social network, which one).
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class RetrieveCredentialsActivity : BasePublicActivity
    {
        private NonSwipeableViewPager viewPager;

        public string PhoneNumber { get; set; }
        public string UidVerifyCode { get; set; }
        public LoginSocial LoginSocial { get; set; }

        protected override string ToolbarTitle => GetString(Resource.String.retrieve_credentials_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_retrieve_credentials);
            InitToolbarComponents();
            AddBackToolbarIcon();
            viewPager = FindViewById<NonSwipeableViewPager>(Resource.Id.retrieveCredentialsActivity_viewPager);
            viewPager.Adapter = new RetrieveCredentialsPagerAdapter(SupportFragmentManager);
        }

        public void GoToPage(int page) => viewPager.SetCurrentItem(page, false);

        public void GoToDashboard() => StartActivity(new Intent(this, typeof(MainActivity)).AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask));

        public void OpenAssistance() => StartActivity(VivochaActivity.CreateIntentForSection(this, false, Utils.Helpers.ChatAlertTrigger.SetUrlChat("")));

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId != Android.Resource.Id.Home) return base.OnOptionsItemSelected(item);
            OnBackPressed();
            return true;
        }

        // Back from a later page starts again from the number: a code is good for one check only.
        public override void OnBackPressed()
        {
            if (viewPager.CurrentItem > RetrieveCredentialsPagerAdapter.TAB_INSERT_USER)
            {
                GoToPage(RetrieveCredentialsPagerAdapter.TAB_INSERT_USER);
            }
            else
            {
                base.OnBackPressed();
            }
        }
    }
}
