using Android.App;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The details of a promotion (EXTRA_KEY_PROMOTION_ID, EXTRA_KEY_PHONE_NUMBER); its tabs come with the offers job.
    [Activity(Exported = false)]
    public class PromotionDetailsActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.promotion_details_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_base);
            InitToolbarComponents();
        }
    }
}
