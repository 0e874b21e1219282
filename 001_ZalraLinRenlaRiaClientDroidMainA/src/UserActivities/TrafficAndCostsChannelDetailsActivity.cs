/*
 * Shows the traffic of one channel for a phone number and period. It passes the intent's extras to
 * TrafficAndCostsChannelDetailsFragment in flTrafficChannelDetails, and the toolbar back arrow
 * finishes the activity.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The traffic of one channel (voice, sms, internet...) in the chosen period, by day.
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Exported = false)]
    public class TrafficAndCostsChannelDetailsActivity : BaseUserActivity
    {
        protected override string ToolbarTitle => GetString(Resource.String.traffic_and_costs_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_traffic_costs_channel_details);
            InitToolbarComponents();
            AddBackToolbarIcon();

            // The dates arrive as DateTime tick counts, so the sender must put Ticks in start_date
            // and end_date. A missing extra gives 0 ticks, the smallest DateTime. show_no_cost
            // defaults to false.
            var fragment = TrafficAndCostsChannelDetailsFragment.NewInstance(Intent.GetStringExtra("phone_number"),
                new DateTime(Intent.GetLongExtra("start_date", 0)), new DateTime(Intent.GetLongExtra("end_date", 0)),
                Intent.GetStringExtra("channel_type"), Intent.GetBooleanExtra("show_no_cost", false));
            // Replace keeps a single detail fragment in the container.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.flTrafficChannelDetails, fragment).Commit();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
