/*
 * Shows the recharge history for one phone number over a date range. OnCreate inflates the layout,
 * adds a back icon to the toolbar, reads the number and both dates from the launching intent, then
 * puts a RechargeHistoryFragment built from those values into the frg_recharge_history_main
 * container. EvaluateExtras must run before AddFragment, because the fragment gets the values only
 * through NewInstance.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using Android.Views;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.History
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan, Exported = false)]
    public class RechargeHistoryActivity : BaseUserActivity
    {
        public const string EXTRA_KEY_PHONE_NUMBER = "phone_number";

        /// <summary>
        /// The dates travel as long extras that EvaluateExtras turns back into DateTime by ticks,
        /// so senders must put DateTime.Ticks under this key and EXTRA_KEY_END_DATE.
        /// </summary>
        public const string EXTRA_KEY_START_DATE = "start_date";

        public const string EXTRA_KEY_END_DATE = "end_date";

        string phoneNumber;

        DateTime startDate;

        DateTime endDate;

        RechargeHistoryFragment fragment;

        protected override string ToolbarTitle => this.GetString(Resource.String.title_recharge_history);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.activity_recharge_history);

            InitToolbarComponents();

            EvaluateExtras();

            AddFragment();
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();

            AddBackToolbarIcon();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        void EvaluateExtras()
        {
            phoneNumber = this.Intent.GetStringExtra(EXTRA_KEY_PHONE_NUMBER);
            // A missing extra falls back to 0, and new DateTime(0) is DateTime.MinValue, so the
            // fragment gets MinValue rather than an error.
            startDate = new DateTime(this.Intent.GetLongExtra(EXTRA_KEY_START_DATE, 0));
            endDate = new DateTime(this.Intent.GetLongExtra(EXTRA_KEY_END_DATE, 0));
        }

        void AddFragment()
        {
            fragment = RechargeHistoryFragment.NewInstance(phoneNumber, startDate, endDate);

            // Replace removes any fragment already in the container before adding this one, so the
            // container holds one history fragment at a time.
            this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.frg_recharge_history_main, fragment).Commit();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Home is the id of the back icon added in InitToolbarComponents, and tapping it
            // closes this screen.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
