using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.home_menu_item);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            InitToolbarComponents();
            FindViewById<Button>(Resource.Id.btLogout).Click += async (sender, e) =>
            {
                await AuthLogic.Instance.ExecuteLogout();
                StartActivity(new Intent(this, typeof(LoginActivity)));
                FinishAffinity();
            };
            new Synchronizer(this).Start();
            mDrawerLayout = FindViewById<MyDrawerLayout>(Resource.Id.drawer_layout);
            FindViewById(Resource.Id.menuUserInfo).Click += (sender, e) => OpenSection(UserInfoDetailFragment.NewInstance(), Resource.String.user_info_menu_item);
            GoToDashboard();
        }

        // Shows a main section of the drawer in the main container.
        private void OpenSection(AndroidX.Fragment.App.Fragment section, int titleResId)
        {
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_container, section).Commit();
            SetToolbarTitle(titleResId);
        }

        public void GoToDashboard()
        {
            SetToolbarTitle(Resource.String.home_menu_item);
        }
    }
}
