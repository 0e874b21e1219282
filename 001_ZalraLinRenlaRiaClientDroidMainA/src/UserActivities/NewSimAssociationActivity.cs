/*
 * Runs a paged SIM association flow in a non-swipeable view pager whose pages come from
 * NewSimAssociationPagerAdapter, with a progress bar and toolbar that follow the current page.
 * OnCreate builds the layout, attaches the adapter on page 0, subscribes to page changes and
 * resets the shared UserSimAssociationLogic instance so each flow starts clean. Each page change
 * updates the progress indicator, the toolbar title and the back icon, and resets that shared
 * state again when the user is back on the first page. OK results with request code 20 are handed
 * to any NotAssociatedSimVerificationFragment, and the back key does nothing on the last page.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using AndroidX.ViewPager.Widget;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Extensions;


namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    [Activity(Label = "@string/ApplicationName", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class NewSimAssociationActivity : BaseProgressActivityOld
    {
        /// <summary>
        /// Same value as VivochaActivity.REQUEST_CODE_VIVOCHA; OnActivityResult uses it to pick out
        /// results meant for the verification fragment.
        /// </summary>
        const int REQUEST_START_VIVOCHA = 20;

        #region --- PROPERTIES ---

        protected override bool AllowSemaphoreAlert => false;

        protected override string ToolbarTitle => GetString(Resource.String.association_toolbar_title).Capitalize();

        protected override bool HasWindowsBackground => false;

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.NewSIMAssociation);
            InitToolbarComponents();

            // Inizializzazione controlli
            progressBar = FindViewById<ProgressBar>(Resource.Id.newSIMAssociationActivity_progressBar);
            // Starts at zero; SetProgressBarIndicator, called on page changes and on resume, moves
            // it afterwards.
            progressBar.Progress = 0;

            viewPager = FindViewById<NonSwipeableViewPager>(Resource.Id.newSIMAssociationActivity_viewPager);


            // Definizione fragments
            vpAdapter = new NewSimAssociationPagerAdapter(SupportFragmentManager);
                        
            viewPager.Adapter = vpAdapter;
            // Passing false jumps straight to the first page without a scroll animation.
            viewPager.SetCurrentItem(0, false);

            SetComponentsEvents();

            // Clears association state left over from an earlier run, because the logic object is
            // a single shared instance.
            UserSimAssociationLogic.Instance.Reset();
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();

            AddBackToolbarIcon();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Walks every fragment the support manager holds and forwards the result to each
            // NotAssociatedSimVerificationFragment among them; other fragments, other request
            // codes and non-OK results are ignored.
            foreach (AndroidX.Fragment.App.Fragment fragment in SupportFragmentManager.Fragments)
            {
                if (requestCode == REQUEST_START_VIVOCHA && resultCode == Result.Ok)
                {
                    if (fragment is NotAssociatedSimVerificationFragment)
                    {
                        NotAssociatedSimVerificationFragment notAssociatedSimVerificationFragment = (NotAssociatedSimVerificationFragment)fragment;
                        notAssociatedSimVerificationFragment.OnActivityResultVivocha(requestCode, resultCode, data);
                    }
                }
            }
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
                    SetToolbarTitle(GetString(Resource.String.association_toolbar_title).Capitalize());
                    // On the first page the up handler is left null, replacing the default applied
                    // just above.
                    onActionBarUpClick = null;
                    // Returning to page 0 discards whatever the later pages stored, so the flow
                    // restarts from a clean state.
                    UserSimAssociationLogic.Instance.Reset();
                    break;
                case 1:
                    SetToolbarTitle(GetString(Resource.String.association_toolbar_title).Capitalize());
                    break;
                case 2:
                    SetToolbarTitle(GetString(Resource.String.operation_concluded_toolbar_title).Capitalize());
                    // The concluded page has no back icon, and OnBackPressed also ignores back
                    // there, so a finished flow cannot be re-entered.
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
            // Back is swallowed only on the adapter's last page; with three pages, index 2 ignores
            // back while indexes 0 and 1 get the base behaviour.
            if (viewPager.CurrentItem != viewPager.Adapter.Count - 1)
            {
                base.OnBackPressed();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Keeps the bar in line with the current page when the activity returns to the
            // foreground.
            SetProgressBarIndicator();
        }
    }
}
