/*
 * Opens the add-on selection for one active promotion, given by id and name in the intent, with
 * the SIM found by the phone-number extra. It builds a minimal ActivePromotionDto holding only Id
 * and Title and passes it as a one-item list. The selection fragment therefore hides its promotion
 * list and loads this promotion's add-ons at once. A null channel type keeps every channel
 * available.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The add-ons of one active promotion, opened from its card.
    [Activity(Exported = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PromotionCustomizationActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => Intent.GetStringExtra("EXTRA_KEY_PROMOTION_NAME");

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_promotion_customization);
            InitToolbarComponents();
            var promotion = new ActivePromotionDto { Id = Intent.GetStringExtra("EXTRA_KEY_PROMOTION_ID"), Title = Intent.GetStringExtra("EXTRA_KEY_PROMOTION_NAME") };
            var sim = UserSimLogic.Instance.GetByPhoneNumber(Intent.GetStringExtra("EXTRA_KEY_PHONE_NUMBER"));
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.flPromotionCustomization, PromotionAddOnsSelectionFragment.NewInstance(sim, new[] { promotion }, null))
                .Commit();
        }
    }
}
