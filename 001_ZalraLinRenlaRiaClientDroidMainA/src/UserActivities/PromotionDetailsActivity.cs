/*
 * Loads one promotion's details for the SIM and promotion id in the intent, then builds the screen
 * from the response. The request runs off the UI thread. On success, the card fragment and a tab
 * pager are created on the UI thread from that same response. The loader is hidden at the end in
 * every case, and errors go to the shared exception handler, leaving card and tabs unfilled.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // Details of one promotion: its card with the activation section, and tabs for description, tariffs and similar promotions.
    [Activity(Exported = false, ScreenOrientation = ScreenOrientation.Portrait)]
    public class PromotionDetailsActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.promotiondetails_subtitle);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_promotion_details);
            InitToolbarComponents();
            var loader = FindViewById(Resource.Id.ll_loader);
            // The number extra is resolved to a stored SIM; when none comes back, the request
            // carries a null number.
            var sim = UserSimLogic.Instance.GetByPhoneNumber(Intent.GetStringExtra("EXTRA_KEY_PHONE_NUMBER"));
            var request = GetPromotionDetails.Request.Create(sim?.PhoneNumber, Intent.GetStringExtra("EXTRA_KEY_PROMOTION_ID"));
            Task.Run(async () =>
            {
                try
                {
                    var details = await RenlaRiaServices.GetPromotionDetails(request);
                    RunOnUiThread(() =>
                    {
                        // The response's CanActive decides whether the card offers activation.
                        SupportFragmentManager.BeginTransaction()
                            .Replace(Resource.Id.flPromotionDetails, PromotionDetailsFragment.NewInstance(this, details, sim, details.CanActive, false))
                            .Commit();
                        var pager = FindViewById<ViewPager>(Resource.Id.vpPromotionDetails);
                        // The pages are built from the same details and SIM as the card, and
                        // SetupWithViewPager then takes the tab titles from this adapter.
                        pager.Adapter = new PromotionDetailsPagerAdapter(SupportFragmentManager, this, details, sim);
                        FindViewById<TabLayout>(Resource.Id.tlPromotionDetails).SetupWithViewPager(pager);
                    });
                }
                catch (Exception ex)
                {
                    RunOnUiThread(() => ExceptionProvider.Instance.ProcessServerExpection(ex));
                }
                finally
                {
                    // finally runs after success and failure alike, so the loader is hidden either
                    // way; this is posted after the UI work queued above.
                    RunOnUiThread(() => loader.Visibility = ViewStates.Gone);
                }
            });
        }
    }
}
