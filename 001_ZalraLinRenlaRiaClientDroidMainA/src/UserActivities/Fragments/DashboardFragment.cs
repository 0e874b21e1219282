/*
 * Shows a home dashboard screen: it inflates a layout, hosts a SIM selector and a SIM credit child
 * fragment, and fills a ViewPager and an optional banner from a home-info response fetched through
 * RenlaRiaServices. Refreshes start from RefreshBySelectedSimChange, from OnResume when
 * AllowNextResumeRefresh is set, or from a swipe gesture. Each refresh runs through three chained
 * RefreshData overloads: they update the child fragments, cancel any earlier request, then fetch
 * with GetHome or GetHomeSwipe. The response is stored in the data field and applied on the UI
 * thread by RefreshUi, which rebuilds the pager adapter and hides the loader. OnCreate must run
 * before OnCreateView, because the child fragments it creates are attached there.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities.Adapters;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Home;
using ZalraLin.RenlaRia.Client.Droid.MainApp.TourGuide.Contexts;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils;
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.PublicActivities;
using Android.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers.DownloaderHelper;
using ZalraLin.RenlaRia.Proxy.RestServices.Clients;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class DashboardFragment : MainChildFragment
    {
        #region Constants
        /// <summary>
        /// Pager positions; PAGE_INDEX_COUNTERS also serves as the "no pending jump" value that
        /// RefreshUi checks mPageIndex against.
        /// </summary>
        public const int PAGE_INDEX_COUNTERS = 0;
        public const int PAGE_INDEX_ACTIVE_PROMOTIONS = 1;

        /// <summary>
        /// Passed down the RefreshData chain to choose GetHome for standard loads or GetHomeSwipe
        /// for pull-to-refresh.
        /// </summary>
        private const int REFRESH_STANDARD = 0;
        private const int REFRESH_SWIPE = 1;
        #endregion

        #region Attributes
        /// <summary>
        /// Page to jump to after the next load; set by NewInstance, updated on every page swipe,
        /// and reset to PAGE_INDEX_COUNTERS once RefreshUi applies it.
        /// </summary>
        private int mPageIndex;

        /// <summary>
        /// Last response received; the banner click handler reads its Banner link.
        /// </summary>
        private Proxies.Dtos.Home.GetHomeInfo.Response data;

        private SimSelectorFragment simSelectorFragment;
        private SimCreditFragment simCreditFragment;

        /// <summary>
        /// Token source of the request in flight; each new refresh cancels it before creating a new
        /// one.
        /// </summary>
        private CancellationTokenSource ctsPagerRefresh;
        #endregion

        //Components
        LinearLayout llBannerContainer;
        ImageView ivBannerImage;
        LinearLayout llAlertMessageContainer;
        TextView tvAlertMessage;
        ImageButton ibAlertMessageClose;
        View vHeaderContainer;
        TextView tvYourCredit;
        Button btnTopUp;
        LinearLayout llPagerContainer;
        ViewPager vwPager;
        CirclePageIndicator pageIndicator;
        LinearLayout mLoader;
        CustomSwipeToRefresh swipeRefreshLayout;
        TextView updateValue;

        #region Properties
        public override int TitleResId => Resource.String.HEADER_TEXT_HOME;
        #endregion

        /// <summary>
        /// startPageIndex is not applied here but after the first data load, once the pager has
        /// pages to show.
        /// </summary>
        public static DashboardFragment NewInstance(int startPageIndex = 0)
        {
            return new DashboardFragment
            {
                mPageIndex = startPageIndex
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);            

            // Both child fragments are created once and attached in OnCreateView; the credit
            // fragment is seeded with the phone number selected at this moment.
            simSelectorFragment = SimSelectorFragment.NewInstance(true, true);
            simCreditFragment = SimCreditFragment.NewInstance(SelectedPhoneNumber, true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.dashboard_layout, container, false);

            llBannerContainer = view.FindViewById<LinearLayout>(Resource.Id.llBannerContainer);
            ivBannerImage = view.FindViewById<ImageView>(Resource.Id.ivBannerImage);
            llAlertMessageContainer = view.FindViewById<LinearLayout>(Resource.Id.llAlertMessageContainer);
            ibAlertMessageClose = view.FindViewById<ImageButton>(Resource.Id.ibAlertMessageClose);
            tvAlertMessage = view.FindViewById<TextView>(Resource.Id.tvAlertMessage);
            vHeaderContainer = view.FindViewById(Resource.Id.vHeaderContainer);
            tvYourCredit = view.FindViewById<TextView>(Resource.Id.tvYourCredit);
            btnTopUp = view.FindViewById<Button>(Resource.Id.btnTopUp);
            llPagerContainer = view.FindViewById<LinearLayout>(Resource.Id.llPagerContainer);
            vwPager = view.FindViewById<ViewPager>(Resource.Id.vwPager);
            pageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.cpgPageIndicator);
            mLoader = view.FindViewById<LinearLayout>(Resource.Id.mLoader);
            swipeRefreshLayout = view.FindViewById<CustomSwipeToRefresh>(Resource.Id.swipe_container);
            updateValue = view.FindViewById<TextView>(Resource.Id.tvUpdateValue);

            // The child fragments are placed into containers inside the inflated view, so this
            // must follow the inflate; the tour guide step needs btnTopUp already found.
            AddSimSelector();
            AddSimCredit();
            SetupComponents();
            EvaluateAppTourGuide();

            return view;
        }

        private void SetupComponents()
        {
            // Starts with an adapter that has no data; RefreshAdapter swaps in a populated one
            // after each load.
            vwPager.Adapter = new DashboardPagerAdapter(ChildFragmentManager);
            vwPager.PageSelected += (sender, e) =>
            {
                mPageIndex = e.Position;
            };
            pageIndicator.SetViewPager(vwPager);

            tvYourCredit.Text = GetString(Resource.String.txt_home_credit_label);

            // Runs on every layout pass so the button straddles the header's bottom edge. Example:
            // a 200px header and an 80px button give a top margin of 160; a visible 100px banner
            // raises it to 260, and a visible alert adds its own height as well.
            btnTopUp.ViewTreeObserver.GlobalLayout += (sender, e) =>
            {
                RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)btnTopUp.LayoutParameters;
                layoutParams.TopMargin = vHeaderContainer.Height - (btnTopUp.Height / 2);
                if (llBannerContainer.Visibility == ViewStates.Visible)
                {
                    layoutParams.TopMargin += llBannerContainer.Height;
                }
                if(llAlertMessageContainer.Visibility == ViewStates.Visible)
                {
                    layoutParams.TopMargin += llAlertMessageContainer.Height;
                }
                // Reassigning LayoutParameters applies the new margin, and BringToFront keeps the
                // button drawn above the views below it.
                btnTopUp.LayoutParameters = layoutParams;
                btnTopUp.BringToFront();
            };
            btnTopUp.Click += (sender, e) =>
            {
                Activity.GoToTopUp();
            };

            ivBannerImage.Click += (sender, e) =>
            {
                Intent intentOpenUrl = new Intent(Activity, typeof(RenlaRiaBrowserActivity));
                intentOpenUrl.PutExtra("EXTRA_KEY_URL", data.Banner.ExtLink);
                Activity.StartActivityForResult(intentOpenUrl, 5);
            };

            // The returned task is not awaited; failures are handled inside RefreshData, which
            // also stops the spinner.
            swipeRefreshLayout.Refresh += (sender, e) => RefreshData(REFRESH_SWIPE);
        }

        /// <summary>
        /// Outer overload: refreshes the child fragments with the currently selected SIM, then
        /// requests home data for SelectedPhoneNumber.
        /// </summary>
        private async Task RefreshData(int refreshType)
        {
            //update sim
            if (simSelectorFragment != null)
                simSelectorFragment.RefreshUi(UserSimLogic.Instance.SelectedSim);

            if (simCreditFragment != null)
                simCreditFragment.RefreshData(UserSimLogic.Instance.SelectedSim);

            await RefreshData(SelectedPhoneNumber, refreshType);
        }
        /// <summary>
        /// Cancels the previous request's token so its response is dropped, then starts the new
        /// request with a fresh token.
        /// </summary>
        private async Task RefreshData(string defaultNumber, int refreshType)
        {
            if (ctsPagerRefresh != null)
                ctsPagerRefresh.Cancel();

            ctsPagerRefresh = new CancellationTokenSource();
            await RefreshData(defaultNumber, ctsPagerRefresh.Token, refreshType);
        }
        /// <summary>
        /// Fetches and applies home data. A cancellation ends silently; other errors are reported
        /// and the loading state is cleared.
        /// </summary>
        private async Task RefreshData(string defaultNumber, CancellationToken token, int refreshType)
        {
            var request = Proxies.Dtos.Home.GetHomeInfo.Request.Create(defaultNumber);

            try
            {
                if (refreshType == REFRESH_STANDARD)
                    data = await RenlaRiaServices.GetHome(request);
                else
                    data = await RenlaRiaServices.GetHomeSwipe(request);

                // Checked after the await, so a request superseded while it was waiting does not
                // overwrite the screen.
                token.ThrowIfCancellationRequested();

                RefreshUi(data);
            }
            catch (OperationCanceledException)
            {
                //do not show any message
            }
            catch (Exception exc)
            {
                // This can run on a background thread from Task.Run, so UI work is posted to the
                // UI thread; without HideLoader the screen would stay in its loading state.
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(exc, true);
                    HideLoader();
                    swipeRefreshLayout.Refreshing = false;
                });
            }
            finally
            {
                ctsPagerRefresh = null;
            }
        }

        /// <summary>
        /// Leaves the loading state: hides the loader, shows the pager and stops the swipe spinner.
        /// </summary>
        private void HideLoader()
        {
            mLoader.Visibility = ViewStates.Gone;
            vwPager.Visibility = ViewStates.Visible;
            swipeRefreshLayout.Refreshing = false;
        }

        /// <summary>
        /// Can be called from background threads, since all view work is posted through
        /// RunOnUiThread.
        /// </summary>
        public void RefreshUi(Proxies.Dtos.Home.GetHomeInfo.Response data)
        {
            Activity.RunOnUiThread(() =>
            {
                updateValue.Text = data.DataAggiornamento;
                if (data.Banner != null)
                {
                    // The banner becomes visible only after its image has downloaded; at that
                    // point the alert message is hidden, so only one of the two adds height above
                    // the top-up button.
                    new BitmapDownloaderTask(Activity, ivBannerImage, data.Banner.ImageInfo.Url, data.Banner.ImageInfo.Timestamp)
                        .SetCompletedAction(() =>
                        {
                            llBannerContainer.Visibility = ViewStates.Visible;
                            llAlertMessageContainer.Visibility = ViewStates.Gone;
                        })
                        .Execute();
                }
                else
                {
                    llBannerContainer.Visibility = ViewStates.Gone;
                }

                RefreshAdapter(data);

                // Because PageSelected keeps mPageIndex updated, this restores either the start
                // page or the page last swiped to onto the new adapter, then resets the value.
                if (mPageIndex != PAGE_INDEX_COUNTERS)
                {
                    vwPager.CurrentItem = mPageIndex;
                    mPageIndex = PAGE_INDEX_COUNTERS;
                }

                HideLoader();
            });
        }

        /// <summary>
        /// Unless the preference skip_app_tour_guide is true (it defaults to false), registers the
        /// menu icon and top-up button with the tour guide, which closes the drawers before
        /// showing.
        /// </summary>
        private void EvaluateAppTourGuide()
        {
            bool skipAppTour = PreferencesHandler.GetBoolean("skip_app_tour_guide", false);

            if (!skipAppTour)
            {
                View vActionBarHome = Activity.GetActionBarHomeView();
                SingePageTourGuideContext singePageTourGuideContext = SingePageTourGuideContext.GetInstance(Activity);
                singePageTourGuideContext.ResetViews()
                    .SetMenuIconView(vActionBarHome)
                    .SetRechargeButtonView(btnTopUp)
                    .SetBeforeShowAction(() =>
                    {
                        Activity.CloseDrawers();
                    });
            }
        }

        /// <summary>
        /// Replace rather than Add, so the fragment swaps out whatever already sits in the
        /// container instead of stacking on top of it.
        /// </summary>
        private void AddSimSelector()
        {
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.flSimSelector, simSelectorFragment).Commit();
        }

        private void AddSimCredit()
        {
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.flSimCredit, simCreditFragment).Commit();
        }

        #region Overrides
        /// <summary>
        /// Shows the loader at once on the UI thread, then runs a standard load off it; RefreshUi
        /// hides the loader on success and the error path hides it on failure.
        /// </summary>
        public override void RefreshBySelectedSimChange()
        {
            Activity.RunOnUiThread(() =>
            {
                mLoader.Visibility = ViewStates.Visible;
                vwPager.Visibility = ViewStates.Gone;
            });

            Task.Run(async () => await RefreshData(REFRESH_STANDARD));
        }

        public override void OnResume()
        {
            base.OnResume();

            // Refreshes on resume only when AllowNextResumeRefresh allows it.
            if (AllowNextResumeRefresh)
            {
                Task.Run(async () => await RefreshData(REFRESH_STANDARD));
            }
        }
        #endregion

        /// <summary>
        /// A new adapter built from the response replaces the old one on every load instead of
        /// updating it in place.
        /// </summary>
        private void RefreshAdapter(Proxies.Dtos.Home.GetHomeInfo.Response homeData)
        {
            vwPager.Adapter = new DashboardPagerAdapter(ChildFragmentManager, homeData);
        }
    }
}
