using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class MainActivity : BaseUserActivity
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
            GoToDashboard();
        }

        public void GoToDashboard()
        {
            SetToolbarTitle(Resource.String.home_menu_item);
        }
    }
}
