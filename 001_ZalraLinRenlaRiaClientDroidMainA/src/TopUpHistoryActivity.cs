/*
 * Hosts the top-up history list for one phone number and date range. OnCreate sets up the toolbar
 * with a back icon, reads the phone number and start and end dates from intent extras, and then
 * places a TopUpHistoryFragment built from those values into the content container. The fragment
 * does the loading and the date or SIM changes.
 */
using Android.App;
using Android.Content.PM;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using System;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using Android.Support.V4.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using Android.OS;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp
{
    [Activity(Label = "@string/ApplicationName", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan)]
    public class TopUpHistoryActivity : BaseUserActivity
    {
        #region Constants
        /// <summary>
        /// Intent extra keys that callers must use. The dates are passed as long values.
        /// </summary>
        public const string EXTRA_KEY_PHONE_NUMBER = "phone_number";
        public const string EXTRA_KEY_START_DATE = "start_date";
        public const string EXTRA_KEY_END_DATE = "end_date";
        #endregion

        #region Private Fields
        private string phoneNumber;
        private DateTime startDate;
        private DateTime endDate;
        #endregion

        #region Fragments
        private TopUpHistoryFragment fragment;
        #endregion

        protected override string ToolbarTitle => GetString(Resource.String.TopUpHistory_Title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.TopUpHistoryActivity);

            InitToolbarComponents();
            EvaluateExtras();

            // Must follow EvaluateExtras because the fragment is built from the fields it fills.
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

        private void EvaluateExtras()
        {
            phoneNumber = Intent.GetStringExtra(EXTRA_KEY_PHONE_NUMBER);
            // The long extras are read as DateTime ticks. A missing extra gives the default of 0,
            // which becomes DateTime.MinValue (1 January 0001).
            startDate = new DateTime(Intent.GetLongExtra(EXTRA_KEY_START_DATE, 0));
            endDate = new DateTime(Intent.GetLongExtra(EXTRA_KEY_END_DATE, 0));
        }

        private void AddFragment()
        {
            fragment = TopUpHistoryFragment.NewInstance(phoneNumber, startDate, endDate);
            // Replace swaps out anything already in CntFragment, so the container holds only this
            // fragment.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.CntFragment, fragment).Commit();


        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    this.Finish();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }
    }
}
