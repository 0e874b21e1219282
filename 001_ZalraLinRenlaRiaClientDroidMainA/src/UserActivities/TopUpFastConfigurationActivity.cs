/*
 * Runs the voice recharge configuration as pages in a non-swipeable view pager, with a progress
 * bar and toolbar that follow the current page. OnCreate attaches a
 * TopUpFastConfigurationPagerAdapter, shows page 0 and subscribes to page changes, and the handler
 * updates progress, title and back icon. As an ITopUpConfigurationActivity, it holds the credit
 * card picked on one page for the others to read. An OK result with request code 2 that arrives
 * while page 1 is current is forwarded, as the "result" extra string, to that page if it
 * implements ICartaSiCallback.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.ViewPager.Widget;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Extensions;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    [Activity(Label = "@string/ApplicationName", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustResize)]
    public class TopUpFastConfigurationActivity : BaseProgressActivityOld, ITopUpConfigurationActivity
    {
        #region --- FIELDS ---

        /// <summary>
        /// Card shared between pages through SetCreditCard and GetCreditCard; it is null until some
        /// page sets it.
        /// </summary>
        protected CreditCardInfo selectedCreditCard;

        #endregion

        #region --- PROPERTIES ---

        protected override bool AllowSemaphoreAlert => false;

        protected override string ToolbarTitle => GetString(Resource.String.voice_recharge_configuration);

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TopUpFastConfiguration);
            InitToolbarComponents();

            // Inizializzazione controlli
            progressBar = FindViewById<ProgressBar>(Resource.Id.topUpFastConfigurationActivity_progressBar);
            // Starts at zero; SetProgressBarIndicator advances it on page changes and on resume.
            progressBar.Progress = 0;

            viewPager = FindViewById<NonSwipeableViewPager>(Resource.Id.topUpFastConfigurationActivity_viewPager);

            // Definizione fragments
            vpAdapter = new TopUpFastConfigurationPagerAdapter(SupportFragmentManager);

            viewPager.Adapter = vpAdapter;
            // Passing false shows the first page without an animated scroll.
            viewPager.SetCurrentItem(0, false);

            SetComponentsEvents();
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();

            AddBackToolbarIcon();
        }

        protected override void SetComponentsEvents()
        {
            viewPager.PageSelected += ViewPager_PageSelected;
        }

        private void ViewPager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
        {
            SetProgressBarIndicator();
            SetDefaultActionBarUpClick();

            switch (viewPager.CurrentItem)
            {
                case 0:
                    SetToolbarTitle(GetString(Resource.String.voice_recharge_configuration));
                    // On the first page the up handler stays null, overriding the default set just
                    // above.
                    onActionBarUpClick = null;
                    break;
                case 1:
                    SetToolbarTitle(GetString(Resource.String.voice_recharge_configuration));
                    break;
                case 2:
                    SetToolbarTitle(GetString(Resource.String.operation_concluded_toolbar_title).Capitalize());
                    // The concluded page hides the back icon, and OnBackPressed ignores back
                    // there, so the finished flow cannot be stepped back into.
                    RemoveBackToolbarIcon();
                    break;
            }
        }

        public override void GoToNextPage()
        {
            base.GoToNextPage();
        }

        public override void OnBackPressed()
        {
            // Back does nothing on the adapter's last page; with three pages, only index 2
            // swallows it.
            if (viewPager.CurrentItem != viewPager.Adapter.Count - 1)
            {
                base.OnBackPressed();
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Requires request code 2, an OK result and page 1 on screen; any other combination
            // gets only the base handling.
            if (requestCode == 2 && (resultCode == Result.Ok) && viewPager.CurrentItem == 1)
            {
                // Only a current page implementing ICartaSiCallback receives the result string.
                if (vpAdapter.CurrentView is ICartaSiCallback)
                {
                    ICartaSiCallback callback = (ICartaSiCallback)vpAdapter.CurrentView;
                    callback.CallbackCartaSi(this, data.Extras.GetString("result"));
                }
            }
        }

        public void SetCreditCard(CreditCardInfo creditCard)
        {
            // The last card set replaces any earlier one.
            selectedCreditCard = creditCard;
        }

        public CreditCardInfo GetCreditCard()
        {
            return selectedCreditCard;
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Keeps the bar matched to the current page after the activity returns to the
            // foreground.
            SetProgressBarIndicator();
        }
    }
}
