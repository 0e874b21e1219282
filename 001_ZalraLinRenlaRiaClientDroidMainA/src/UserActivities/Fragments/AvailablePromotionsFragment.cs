/*
 * Shows the available promotions for the selected SIM as tabbed pages in a ViewPager.
 * RefreshDataWithLoader builds a new pager adapter and starts a background task.
 * GetAvailablePromotionsByRefreshType then calls either the standard or the swipe service, and
 * RefreshUi loads the resulting pages into the adapter on the UI thread. A refresh starts when the
 * view is created, on pull-to-refresh, when the host reports a selected-SIM change, and when the
 * adapter reports a different SIM. The tab the user last selected is kept in lastPage and restored
 * after each reload if it still exists.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions.GetAvailablePromotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Google.Android.Material.Tabs;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class AvailablePromotionsFragment : MainChildFragment, ViewPager.IOnPageChangeListener, IChatTimerHelper, IChatViewDisplayer, IChatBack
    {
        private ViewPager viewPager;
        private TabLayout tabLayout;

        public bool isBack { get; set; }

        protected override RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;

        View mLoader;

        AvailablePromotionsPagerAdapter vpAdapter;

        private UserSim mUserSim;

        public override int TitleResId => Resource.String.tab_menu_available_sim_v2;
        public AvailablePromotionsFragment ()
        {
            // The SIM is captured once here; later changes arrive through
            // RefreshBySelectedSimChange or the adapter's callback.
            mUserSim = SelectedSim;
        }
        public static AvailablePromotionsFragment NewInstance()
        {
            return new AvailablePromotionsFragment();
        }

        private SwipeRefreshLayout swipeRefreshLayout;
        /// <summary>
        /// Chooses the service call a refresh uses: 0 for the standard call, 1 for the swipe call.
        /// </summary>
        public const int REFRESH_STANDARD = 0;
        private const int REFRESH_SWIPE = 1;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Index of the tab the user last selected, written by OnPageSelected and reapplied in
        /// RefreshUi.
        /// </summary>
        private int lastPage = 0;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_available_promotions_page, container, false);

            mLoader = view.FindViewById<View>(Resource.Id.ll_loader);
            swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.available_promotions_swipe_refresh_layout);

            viewPager = view.FindViewById<ViewPager>(Resource.Id.vp_screens);
            // On first creation no adapter has been built yet, because RefreshDataWithLoader
            // creates it below; the pager receives its working adapter in RefreshUi once data
            // arrives.
            viewPager.Adapter = vpAdapter;

            tabLayout = view.FindViewById<TabLayout>(Resource.Id.tl_sub_channels);
            tabLayout.SetupWithViewPager(viewPager);           

            RefreshDataWithLoader(REFRESH_STANDARD);
            viewPager.AddOnPageChangeListener(this);

            // This is the swipe refresh
            swipeRefreshLayout.Refresh += (sender, e) =>
            {
                // A pull gesture uses the swipe variant of the service call; the spinner is
                // cleared in the fetch's finally block.
                RefreshDataWithLoader(REFRESH_SWIPE);
            };

           
            return view;
        }

        public void RefreshDataWithLoader(int refreshType)
        {
            // A new adapter is built on every refresh, bound to the child fragment manager and to
            // the SIM current at this moment, with OnUserSimChange as its SIM callback.
            vpAdapter = new AvailablePromotionsPagerAdapter(ChildFragmentManager, Activity, mUserSim, OnUserSimChange());
            vpAdapter.mainChild = this;

            Activity.RunOnUiThread(() =>
            {
                mLoader.Visibility = ViewStates.Visible;
            });

            Task.Run(async () =>
            {
                await GetAvailablePromotionsByRefreshType(refreshType);
            });
        }

        private Action<UserSim> OnUserSimChange()
        {
            return new Action<UserSim>((sim) => {
                // Only a switch between two non-null, unequal SIMs triggers a reload; while
                // mUserSim is still null the callback does nothing.
                if (mUserSim != null && sim != null && !mUserSim.Equals(sim))
                {
                    mUserSim = sim;
                    RefreshDataWithLoader(REFRESH_STANDARD);
                }
            });
        }

        private async Task GetAvailablePromotionsByRefreshType(int refreshType)
        {
            // Without a selected SIM the request falls back to DefaultNumber.
            var myRequest = Request.Create(mUserSim != null ? mUserSim.PhoneNumber : DefaultNumber);

            try
            {
                Response response;

                if (refreshType == REFRESH_STANDARD)
                {
                    response = await RenlaRiaServices.GetAvailablePromotions(myRequest);
                }
                else
                    response = await RenlaRiaServices.GetAvailablePromotionsSwipe(myRequest);

                // A missing or empty page list is replaced by one page titled with the
                // alert_title_neners string and holding no promotions, so the tabs and pager
                // always get one entry.
                if (response.Pages == null || response.Pages.Count() == 0)
                {
                    AvailablePromotionPageDto pages = new AvailablePromotionPageDto()
                    {
                        Title = GetString(Resource.String.alert_title_neners),
                        Promotions = new AvailablePromotionDto[0]
                    };

                    response.Pages = new AvailablePromotionPageDto[] { pages };
                }

                RefreshUi(response);
            }
            catch (System.Exception ex)
            {
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                });
            }
            finally
            {
                // The fragment may have been detached while the call ran, so the UI work is
                // skipped when Activity is null.
                if (Activity != null)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        // Both the loader and the swipe spinner are reset, whichever refresh type
                        // started the fetch.
                        mLoader.Visibility = ViewStates.Gone;
                        swipeRefreshLayout.Refreshing = false;
                    });
                }
            }
        }

        //Aggiorna e imposta i dati nell'ui della fragment
        private void RefreshUi(Response data)
        {
            if (Activity != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    // The adapter is filled with the new pages and SIM and then reassigned to the
                    // pager, which makes the pager rebuild its pages from the new data.
                    vpAdapter.SetData(data.Pages);
                    vpAdapter.SetSim(mUserSim);
                    vpAdapter.NotifyDataSetChanged();

                    viewPager.Adapter = vpAdapter;

                    // The previous tab is restored only if it still exists. For example, with
                    // lastPage 2 and three pages it is reselected; with two pages (indices 0 and
                    // 1) the pager keeps its default.
                    if (lastPage < vpAdapter.Count)
                    {
                        viewPager.CurrentItem = lastPage;
                    }

                });
            }
        }

        public override void RefreshBySelectedSimChange()
        {
            base.RefreshBySelectedSimChange();

            // Re-reads the host's selected SIM, since the value taken in the constructor no longer
            // matches it.
            mUserSim = SelectedSim;
            RefreshDataWithLoader(REFRESH_STANDARD);
        }
        public void StartTimer()
        {
            Activity.chatAlertTrigger.StartTimer();
        }

        public void DisplayChatWebview()
        {
            var prevIntent = VivochaActivity.CreateIntentForSection(Activity, isBack, UserSimLogic.Instance.UrlChat, false, true);

            Activity.StartActivityForResult(prevIntent, 20);
        }

        public override void OnResume()
        {
            base.OnResume();
            ChatAlertHelper.CreateChatAlertTrigger(Activity, this);
        }

        public override void OnPause()
        {
            base.OnPause();

            ChatAlertHelper.RemoveChatAlertTrigger(Activity);
        }

        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        public void OnPageSelected(int position)
        {
            lastPage = position;
        }
    }
}
