/*
 * Shows one FAQ answer in a fragment chosen from the intent. EXTRA_KEY_DETAIL_TYPE picks the
 * per-platform or the generic fragment. EXTRA_KEY_DETAIL_OBJ carries the answer as JSON, which is
 * deserialized into the matching DTO. The title comes from EXTRA_TOOLBAR_TITLE, and the toolbar's
 * back arrow finishes the activity.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // One FAQ answer: a text, or one text per platform.
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class FaqDetailActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => Intent.GetStringExtra("EXTRA_TOOLBAR_TITLE");

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_faq_detail);
            InitToolbarComponents();
            AddBackToolbarIcon();

            var content = Intent.GetStringExtra("EXTRA_KEY_DETAIL_OBJ");
            // Any type other than exactly "by_platform", including a missing extra, falls to the
            // generic DTO, so the JSON must match the DTO that the type selects.
            BaseRenlaRiaFragment fragment = Intent.GetStringExtra("EXTRA_KEY_DETAIL_TYPE") == "by_platform"
                ? FaqDetailByPlatformFragment.NewInstance(JsonConvert.DeserializeObject<FaqContentDetailByPlatformDto>(content))
                : FaqDetailGenericFragment.NewInstance(JsonConvert.DeserializeObject<FaqContentDetailDto>(content));
            // Replace leaves a single answer fragment in flFaqDetail.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.flFaqDetail, fragment).Commit();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The home button, shown by AddBackToolbarIcon, closes this screen; every other item
            // goes to the base handling.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
