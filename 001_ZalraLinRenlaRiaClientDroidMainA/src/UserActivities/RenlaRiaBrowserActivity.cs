/*
 * Opens the page whose URL comes in EXTRA_KEY_URL in a WebView inside the app, with the app name
 * as title. The toolbar back arrow added by AddBackToolbarIcon finishes the activity; other menu
 * items go to the base class.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // A page of the operator's site inside the app (EXTRA_KEY_URL).
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class RenlaRiaBrowserActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.app_name);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_renlaria_browser);
            InitToolbarComponents();
            AddBackToolbarIcon();
            // The extra is handed to the WebView exactly as received.
            FindViewById<WebView>(Resource.Id.wvBrowser).LoadUrl(Intent.GetStringExtra("EXTRA_KEY_URL"));
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home closes only this screen and reports the item as handled.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
