using System;
using Android.App;
using Android.OS;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    /// <summary>The details of an offer (title and description), for the promotion ids other screens pass in the intent.</summary>
    [Activity(Exported = false)]
    public class PromotionDetailsActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.promotion_details_title);

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_promotion_details);
            InitToolbarComponents();
            var phoneNumber = Intent.GetStringExtra("EXTRA_KEY_PHONE_NUMBER") ?? UserSimLogic.Instance.SelectedSim?.PhoneNumber;
            try
            {
                var details = await RenlaRiaServices.GetPromotionDetails(GetPromotionDetails.Request.Create(phoneNumber, Intent.GetStringExtra("EXTRA_KEY_PROMOTION_ID")));
                FindViewById<TextView>(Resource.Id.promotionDetails_tv_title).Text = details.Title;
                FindViewById<TextView>(Resource.Id.promotionDetails_tv_description).Text = details.Description;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            }
        }
    }
}
