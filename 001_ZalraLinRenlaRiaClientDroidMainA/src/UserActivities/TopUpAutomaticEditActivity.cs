/*
 * Shows an edit screen for one saved automatic recharge configuration. OnCreate reads a phone
 * number from the EXTRA_KEY_CONFIG_PHONE_NUMBER extra, uses RechargeAutomaticConfigLogic to look
 * up the matching RechargeAutomaticConfig, and hosts a TopUpAutomaticEditFragment built from it.
 * The toolbar home button finishes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    [Activity(Label = "@string/ApplicationName", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class TopUpAutomaticEditActivity : BaseUserActivity
    {
        /// <summary>
        /// Callers store the phone number under this key; that number selects which configuration
        /// is loaded.
        /// </summary>
        public const string EXTRA_KEY_CONFIG_PHONE_NUMBER = "config_phone_number";

        private TopUpAutomaticEditFragment fragment;
        private RechargeAutomaticConfig item;

        protected override string ToolbarTitle => GetString(Resource.String.recharge_edit_configuration);

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TopUpAutomaticEdit);

            // Obtaining recharge configuration to edit
            string extraPhoneNumber = Intent.GetStringExtra(EXTRA_KEY_CONFIG_PHONE_NUMBER);
            // The lookup result is handed as it is to the fragment factory below.
            item = RechargeAutomaticConfigLogic.Instance.GetByPhoneNumber(extraPhoneNumber);

            // Show edit fragment
            fragment = TopUpAutomaticEditFragment.NewInstance(item);
            AddFragment();

            InitToolbarComponents();
        }

        private void AddFragment()
        {
            // Replace is used rather than add, so anything already in the container is swapped for
            // this fragment.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_top_up_automatic_edit, fragment).Commit();
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();

            AddBackToolbarIcon();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // The home button closes the screen without setting a result.
                    Finish();
                    return true;

                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

    }
}
