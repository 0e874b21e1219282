/*
 * Hosts the home dashboard: a header whose wallet layout depends on the SIM type, a banner, a
 * pager of home pages, and child fragments for SIM selection and credit. A DashboardPresenter
 * created in OnCreate calls back through the IDashboardView methods; SetInitialComponents adds the
 * child fragments, and UpdateDataHome receives home data, stores it in data and redraws through
 * RefreshUi. Refreshes start from a swipe, a SIM change or a resumed push token; each one replaces
 * ctsPagerRefresh and shows mLoader until RefreshUi hides it. The credit child fragment passes
 * balance responses to ConfigDashboardWallet, which picks one of three header layouts. Push
 * notification handling reads stored preferences and a deeplink intent and forwards them to the
 * presenter.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.App;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.GigaRegalo;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.TourGuide.Contexts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Firebase;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using static ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers.DownloaderHelper;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Dashboard;
using ZalraLin.RenlaRia.Common.Functionality.Dashboard.MVP;
using ZalraLin.RenlaRia.Common.Models;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Console = System.Console;
using Exception = System.Exception;
using OperationCanceledException = System.OperationCanceledException;
using ResponseGetBalance = ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance.Response;
using Response = ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo.Response;
using Banner = ZalraLin.RenlaRia.Common.Proxies.Dtos.Home.GetHomeInfo.Banner;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Fragments
{
    public class DashboardFragment :
        MainChildFragment,
        IDashboardView
    {
        public override int TitleResId => Resource.String.home_menu_item;

        /// <summary>
        /// Pager positions; the counters page is also the default that mPageIndex falls back to
        /// after a start page has been applied.
        /// </summary>
        public const int PAGE_INDEX_COUNTERS = 0;
        public const int PAGE_INDEX_ACTIVE_PROMOTIONS = 1;

        /// <summary>
        /// Refresh kinds for RefreshData: standard calls the presenter with isSwipe false, swipe
        /// with true.
        /// </summary>
        private const int REFRESH_STANDARD = 0;
        private const int REFRESH_SWIPE = 1;

        /// <summary>
        /// Start page given to NewInstance, later overwritten by PageSelected; RefreshUi applies it
        /// once and resets it to PAGE_INDEX_COUNTERS.
        /// </summary>
        private int mPageIndex;
        /// <summary>
        /// Last non-null home response, kept so banner clicks can read its links; null until the
        /// first UpdateDataHome.
        /// </summary>
        private Response data;

        private SimSelectorFragment simSelectorFragment;
        private SimCreditFragment simCreditFragment;

        private IDashboardPresenter presenter;
        /// <summary>
        /// Replaced on every refresh, after the previous one is cancelled; UpdateDataHome checks it
        /// and clears it after a non-null response.
        /// </summary>
        private CancellationTokenSource ctsPagerRefresh;

        private LinearLayout llBannerContainer;
        private ImageView ivBannerImage;

        private LinearLayout llAlertMessageContainer;
        private TextView tvAlertMessage;
        private ImageButton ibAlertMessageClose;

        private ConstraintLayout clHeaderContainerWalletStandardAndMainSim;
        private ConstraintLayout clHeaderContainerWalletSecondarySim;
        private ImageView ivHeaderContainerWalletSecondaryInfo;
        private TextView tvHeaderContainerWalletSecondaryCredit;
        private TextView tvHeaderContainerAssociatedChildren;

        private ConstraintLayout clHeaderContainerWalletMainDate;
        private ConstraintLayout clHeaderContainerWalletStandardDate;

        private TextView tvHeaderContainerWalletMainTitle;
        private ConstraintLayout clHeaderContainerWalletMainCard;

        private TextView tvYourCredit;
        private Button btnRecharge;
        private ConstraintLayout llPagerContainer;
        private ViewPager vwPager;
        private CirclePageIndicator pageIndicator;

        private LinearLayout mLoader;
        private CustomSwipeToRefresh swipeRefreshLayout;

        private TextView updateValue;
        private TextView updateValueMain;
        private TextView updateValueSecondary;
        private Intent deeplinkIntent;
        private MainActivity controller;
        /// <summary>
        /// Last balance response from the credit child fragment; read by the wallet header setups
        /// and the secondary info popup.
        /// </summary>
        private ResponseGetBalance GetWalletResponse;

        /// <summary>
        /// Fields are set through an object initializer, so a fragment built this way has
        /// controller and deeplinkIntent, but one recreated by the framework keeps their defaults.
        /// </summary>
        public static DashboardFragment NewInstance(MainActivity controller, int startPageIndex = 0, Intent deeeplinkIntent = null)
        {
            return new DashboardFragment
            {
                mPageIndex = startPageIndex,
                deeplinkIntent = deeeplinkIntent,
                controller = controller
            };
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The presenter exists before OnCreateView, so any presenter callback that touches
            // views depends on when it runs.
            presenter = new DashboardPresenter(this);
            presenter.OnReady();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_dashboard_new, container, false);

            llBannerContainer = view.FindViewById<LinearLayout>(Resource.Id.LL_BannerContainer);
            ivBannerImage = view.FindViewById<ImageView>(Resource.Id.IV_BannerImage);

            llAlertMessageContainer = view.FindViewById<LinearLayout>(Resource.Id.LL_AlertMessageContainer);
            ibAlertMessageClose = view.FindViewById<ImageButton>(Resource.Id.IB_AlertMessageClose);
            tvAlertMessage = view.FindViewById<TextView>(Resource.Id.TV_AlertMessage);

            tvYourCredit = view.FindViewById<TextView>(Resource.Id.TV_YourCredit);
            btnRecharge = view.FindViewById<Button>(Resource.Id.BTN_Recharge);
            llPagerContainer = view.FindViewById<ConstraintLayout>(Resource.Id.LL_PagerContainer);
            vwPager = view.FindViewById<ViewPager>(Resource.Id.VW_Pager);
            pageIndicator = view.FindViewById<CirclePageIndicator>(Resource.Id.PageIndicator);

            mLoader = view.FindViewById<LinearLayout>(Resource.Id.ML_Loader);

            swipeRefreshLayout = view.FindViewById<CustomSwipeToRefresh>(Resource.Id.swipe_refresh_dashboard);
            updateValue = view.FindViewById<TextView>(Resource.Id.updateValue);
            updateValueMain = view.FindViewById<TextView>(Resource.Id.updateValueMain);
            updateValueSecondary = view.FindViewById<TextView>(Resource.Id.updateValueSecondary);

            clHeaderContainerWalletStandardAndMainSim = view.FindViewById<ConstraintLayout>(Resource.Id.CL_HeaderContainer_Wallet_StandardAndMainSim);
            clHeaderContainerWalletSecondarySim = view.FindViewById<ConstraintLayout>(Resource.Id.CL_HeaderContainer_Wallet_SecondarySim);

            ivHeaderContainerWalletSecondaryInfo = view.FindViewById<ImageView>(Resource.Id.IV_HeaderContainer_WalletSecondaryInfo);
            tvHeaderContainerWalletSecondaryCredit = view.FindViewById<TextView>(Resource.Id.TV_HeaderContainer_WalletSecondaryCredit);
            tvHeaderContainerAssociatedChildren = view.FindViewById<TextView>(Resource.Id.TV_HeaderContainer_AssociatedChildren);

            clHeaderContainerWalletMainDate = view.FindViewById<ConstraintLayout>(Resource.Id.CL_HeaderContainer_Wallet_MainDate);
            clHeaderContainerWalletStandardDate = view.FindViewById<ConstraintLayout>(Resource.Id.CL_HeaderContainer_Wallet_StandardDate);

            tvHeaderContainerWalletMainTitle = view.FindViewById<TextView>(Resource.Id.TV_HeaderContainer_Wallet_MainTitle);
            clHeaderContainerWalletMainCard = view.FindViewById<ConstraintLayout>(Resource.Id.CL_HeaderContainer_Wallet_MainCard);

            // Must follow the FindViewById calls because it wires handlers onto these views; the
            // tour guide after it uses btnRecharge too.
            SetupComponents();
            EvaluateAppTourGuide();
            Activity.RefreshHeader();

            return view;
        }

        /// <summary>
        /// Called from the credit fragment's callback. A null response or an unlisted type leaves
        /// the header as it is, but the stored response is still replaced.
        /// </summary>
        public void ConfigDashboardWallet(ResponseGetBalance response)
        {
            GetWalletResponse = response;

            switch (GetWalletResponse?.DashboardWalletType)
            {
                case DashboardWalletTypeEnum.STANDARD:
                    SetupDashboardWalletStandardSim();
                    break;

                case DashboardWalletTypeEnum.MAIN_SIM:
                    SetupDashboardWalletMainSim();
                    break;

                case DashboardWalletTypeEnum.SECONDARY_SIM:
                    SetupDashboardWalletSecondarySim();
                    break;
                default:
                    break;
            }
        }

        private void SetupDashboardWalletMainSim()
        {
            ShowDashboardWallet(showStandard: false, showMain: true, showSecondary: false);

            // With no stored response the conditional access yields null, so the text is cleared.
            tvHeaderContainerAssociatedChildren.Text = GetWalletResponse?.SimSecondarieAssociate.ToString();
        }

        private void SetupDashboardWalletSecondarySim()
        {
            ShowDashboardWallet(showStandard: false, showMain: false, showSecondary: true);

            // Copies whatever credit text the credit child fragment shows at this moment instead
            // of reading it from the response.
            tvHeaderContainerWalletSecondaryCredit.Text = simCreditFragment?.tvCredit?.Text;
            // Removing before adding keeps exactly one handler when this setup runs again on a
            // later balance response.
            ivHeaderContainerWalletSecondaryInfo.Click -= ActionHeaderContainerSecondaryInfoClicked;
            ivHeaderContainerWalletSecondaryInfo.Click += ActionHeaderContainerSecondaryInfoClicked;
        }

        private void SetupDashboardWalletStandardSim()
        {
            ShowDashboardWallet(showStandard: true, showMain: false, showSecondary: false);
        }

        /// <summary>
        /// Null views are skipped; hidden views use Gone so they take no layout space.
        /// </summary>
        public void ShowView(View view, bool show)
        {
            if (view != null)
            {
                view.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        /// <summary>
        /// Sets every wallet header view for one layout. Example: main SIM (false, true, false)
        /// hides the standard date and tvYourCredit, shows the main date, title and card, keeps the
        /// shared standard/main container visible and hides the secondary container.
        /// </summary>
        private void ShowDashboardWallet(bool showStandard, bool showMain, bool showSecondary)
        {
            ShowView(clHeaderContainerWalletStandardDate, showStandard);
            ShowView(tvYourCredit, showStandard);


            // wallet main
            ShowView(clHeaderContainerWalletMainDate, showMain);
            ShowView(tvHeaderContainerWalletMainTitle, showMain);
            ShowView(clHeaderContainerWalletMainCard, showMain);


            // wallet secondary
            if (showSecondary)
            {
                ShowView(clHeaderContainerWalletStandardAndMainSim, false);

            }
            else
            {
                ShowView(clHeaderContainerWalletStandardAndMainSim, true);

            }
            ShowView(clHeaderContainerWalletSecondarySim, showSecondary);

        }

        private void ActionHeaderContainerSecondaryInfoClicked(object sender, EventArgs e)
        {
            // The popup opens only when the balance response carries non-empty popup text.
            var popup = GetWalletResponse?.PopupFiglia;
            if (!string.IsNullOrEmpty(popup))
            {
                DashboardWalletDialog.Create(Context, popup)
                    .Show(Activity.SupportFragmentManager, DashboardExpiredPromoDialog.DialogTag);
            }
        }

        #region PushNotifications
        private void HandlePushNotification()
        {
            // Runs only for a fragment created with a deeplink intent and when Google Play
            // services are present, because the token comes from Firebase.
            if (deeplinkIntent != null && Utility.IsGmsAvailable(Context))
            {
                MyFirebaseInstance.GetToken(token =>
                {
                    SetDeeplinkFromPushNotification(deeplinkIntent, token);
                });
            }
        }

        public bool CheckIfPushNotificationIsEnabled()
        {
            return NotificationManagerCompat.From(Context).AreNotificationsEnabled();
        }
        #endregion

        #region PushNitification Token
        /// <summary>
        /// Reads the stored default number and the save-token flag, then hands them to the
        /// presenter together with the token.
        /// </summary>
        public void SetParamsForPushNotificationRegistrationToken(string token)
        {
            PreferencesHandler preferencesHandler = new PreferencesHandler();

            // The preference key is "default_number" plus the stored last user value; if that
            // value is "X", the key read is "default_numberX".
            var defaultNumber = preferencesHandler.GetString("default_number" + preferencesHandler.GetString(PreferencesHandler.KEY_USER_LAST_CF));
            var callServiceForSaveFirebaseToken = preferencesHandler.GetBoolean("call_service_for_save_firebase_token");

            presenter.SetParamsForPushNotificationRegistrationToken(defaultNumber, token, callServiceForSaveFirebaseToken);
        }

        public void SetDeeplinkFromPushNotification(Intent intent, string token)
        {
            // The action extra is given to the presenter before it confirms that the message id
            // extra was read.
            presenter.SetAction(intent.GetStringExtra(Utility.PUSH_NOTIFICATION_EXTRA_ACTION));
            presenter.CallConfirmReadingPushNotification(intent.GetStringExtra(Utility.PUSH_NOTIFICATION_EXTRA_ID_MESSAGE), token);
        }

        /// <summary>
        /// Runs from the Firebase token callback in OnResume. The data refresh skips reloading the
        /// credit fragment (refresh false), and the presenter's token calls run on a pool thread.
        /// </summary>
        private void HandlePushNotificationToken(string token)
        {
            SetParamsForPushNotificationRegistrationToken(token);

            if (AllowNextResumeRefresh)
            {
                // Runs only when the base class's AllowNextResumeRefresh permits it.
                Task.Run(async () => await RefreshData(REFRESH_STANDARD, false));
            }

            Task.Run(() =>
            {
                presenter.MakeCallsPushNotificationToken();
            });
        }

        /// <summary>
        /// Stores the flag that SetParamsForPushNotificationRegistrationToken reads on the next
        /// resume.
        /// </summary>
        public void SetPrefKeyForSaveFirebaseToken(bool value)
        {
            PreferencesHandler preferencesHandler = new PreferencesHandler();
            preferencesHandler.Set("call_service_for_save_firebase_token", value);
        }
        #endregion

        private void SetupComponents()
        {
            // The first adapter gets no home data; RefreshAdapter replaces it once data arrives.
            vwPager.Adapter = new DashboardPagerAdapter(ChildFragmentManager);
            // Tracks the page the user selects so RefreshUi can restore it after the adapter is
            // rebuilt.
            vwPager.PageSelected += (sender, e) => mPageIndex = e.Position;

            // The indicator is bound after the adapter is set, so it reads the pager's initial
            // page count.
            pageIndicator.SetViewPager(vwPager);

            btnRecharge.Click += (sender, e) => Activity.GoToRecharge();
            ivBannerImage.Click += HandleBannerClickAction;

            // The returned task is discarded; the loader and spinner are ended in RefreshUi or
            // UpdateDataHome.
            swipeRefreshLayout.Refresh += (sender, e) => RefreshData(REFRESH_SWIPE);
        }

        /// <summary>
        /// Does nothing until a home response is stored. The response's flag picks the in-app link
        /// over the external web link, matching the banner image RefreshUi chose.
        /// </summary>
        private void HandleBannerClickAction(object sender, EventArgs e)
        {
            if (data == null)
            {
                return;
            }

            if (data.isInternalBannerAvailable)
            {
                OpenInternalLink();
            }
            else
            {
                OpenWebView();
            }
        }

        private void OpenWebView()
        {
            string action = data?.Banner?.ExtLink;
            if (!string.IsNullOrEmpty(action))
            {
                Utility.OpenWebUrl(action);
            }
        }

        private void OpenInternalLink()
        {
            string action = data?.InternalBanner?.InternalLink;

            if (!string.IsNullOrEmpty(action))
            {
                // The helper maps the link text to a destination; nothing opens when controller is
                // unset, as in a framework-recreated fragment.
                controller?.SetFragmentBy(BannerInternalLinkHelper.GetActivity(action));
            }
        }

        /// <summary>
        /// Updates the SIM child fragments for the selected SIM, then reloads home data. With
        /// refresh false the credit fragment is not reloaded; with no selected SIM both child
        /// updates are skipped.
        /// </summary>
        private async Task RefreshData(int refreshType, bool refresh = true)
        {
            var userSim = UserSimLogic.Instance.SelectedSim;

            if (simSelectorFragment != null && simSelectorFragment.IsAdded && userSim != null)
            {
                simSelectorFragment.RefreshUi(userSim);
            }

            if (simCreditFragment != null && userSim != null && refresh)
            {
                simCreditFragment.RefreshData(userSim);
            }

            // SelectedPhoneNumber comes from the base class.
            await RefreshData(SelectedPhoneNumber, refreshType);
        }

        private async Task RefreshData(string defaultNumber, int refreshType)
        {
            // Cancels the previous refresh's source before replacing it; an unlisted refreshType
            // replaces the source but starts no request.
            ctsPagerRefresh?.Cancel();
            ctsPagerRefresh = new CancellationTokenSource();

            switch (refreshType)
            {
                case REFRESH_STANDARD:
                    await RefreshData(defaultNumber, ctsPagerRefresh.Token);
                    break;
                case REFRESH_SWIPE:
                    await RefreshDataWithSwipe(defaultNumber, ctsPagerRefresh.Token);
                    break;
            }
        }

        /// <summary>
        /// The token is accepted but not passed to the presenter; both variants differ only in the
        /// isSwipe flag.
        /// </summary>
        private async Task RefreshData(string defaultNumber, CancellationToken token)
        {
            ShowLoader();

            await presenter.RefreshDataHome(defaultNumber, false);
        }

        private async Task RefreshDataWithSwipe(string defaultNumber, CancellationToken token)
        {
            ShowLoader();

            await presenter.RefreshDataHome(defaultNumber, true);
        }

        /// <summary>
        /// Posted to the UI thread because refreshes start from Task.Run; skipped while the
        /// activity is missing or finishing.
        /// </summary>
        private void ShowLoader()
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                Activity.RunOnUiThread(() =>
                    {
                        mLoader.Visibility = ViewStates.Visible;
                        vwPager.Visibility = ViewStates.Gone;
                    });
            }
        }

        /// <summary>
        /// Besides swapping the loader for the pager, this stops the swipe spinner started by a
        /// pull to refresh.
        /// </summary>
        private void HideLoader()
        {
            if (Activity != null && !Activity.IsFinishing)
            {
                Activity.RunOnUiThread(() =>
                    {
                        if (mLoader != null)
                            mLoader.Visibility = ViewStates.Gone;

                        if (vwPager != null)
                            vwPager.Visibility = ViewStates.Visible;

                        if (swipeRefreshLayout != null)
                            swipeRefreshLayout.Refreshing = false;
                    });
            }
        }

        /// <summary>
        /// Works on the UI thread; a null response changes nothing and leaves the loader visible.
        /// </summary>
        public void RefreshUi(Response data)
        {
            Activity?.RunOnUiThread(() =>
                {
                    if (data == null)
                    {
                        return;
                    }
                    updateValue.Text = data.DataAggiornamento;
                    updateValueMain.Text = data.DataAggiornamento;
                    updateValueSecondary.Text = data.DataAggiornamento;


                    // The flag selects the in-app banner or the external one, matching what
                    // HandleBannerClickAction opens.
                    Banner banner = data.isInternalBannerAvailable
                        ? data.InternalBanner : data.Banner;


                    var imgUrl = banner?.ImageInfo?.Url;
                    if (!string.IsNullOrEmpty(imgUrl))
                    {
                        // The banner container appears and the alert message hides only after the
                        // image has been downloaded; with no image URL both stay as they were.
                        new BitmapDownloaderTask(Activity, ivBannerImage, imgUrl, timestamp: banner.ImageInfo.Timestamp).SetCompletedAction(() =>
                        {
                            llBannerContainer.Visibility = ViewStates.Visible;
                            llAlertMessageContainer.Visibility = ViewStates.Gone;
                        }).Execute();
                    }

                    RefreshAdapter(data);

                    // Re-applies the start or last selected page to the rebuilt pager, then resets
                    // it. Example: NewInstance with startPageIndex 1 shows page 1 on the first
                    // data load, and later loads keep page 0 unless the user selects another page.
                    if (mPageIndex != PAGE_INDEX_COUNTERS)
                    {
                        vwPager.CurrentItem = mPageIndex;
                        mPageIndex = PAGE_INDEX_COUNTERS;
                    }

                    HideLoader();
                });
        }

        /// <summary>
        /// Configures the single-page tour only while the skip preference is unset, anchoring it on
        /// the action bar home view and the recharge button.
        /// </summary>
        private void EvaluateAppTourGuide()
        {
            if (!PreferencesHandler.GetBoolean(PreferencesHandler.KEY_SKIP_APP_TOUR_GUIDE))
            {
                View anchorView = Activity.GetActionBarHomeView();

                SinglePageTourGuideContext.GetInstance(Activity)
                    .ResetViews()
                    .SetMenuIconView(anchorView)
                    .SetRechargeButtonView(btnRecharge)
                    .SetBeforeShowAction(() =>
                    {
                        // Drawers are closed just before the tour shows so they do not cover its
                        // anchors.
                        Activity.CloseDrawers();
                    });
            }
        }

        private void AddSimSelector()
        {
            // The two true arguments are passed to SimSelectorFragment.NewInstance as given.
            simSelectorFragment = SimSelectorFragment.NewInstance(true, true);
            PerformAddFragment(Resource.Id.FL_SimSelectorContainer, simSelectorFragment);
        }

        private void AddSimCredit()
        {
            // The credit fragment reports each balance response back here to drive the wallet
            // header.
            simCreditFragment = SimCreditFragment.NewInstance(SelectedPhoneNumber, (response) =>
            {
                ConfigDashboardWallet(response);
            });
            PerformAddFragment(Resource.Id.FL_SimCreditContainer, simCreditFragment);
        }

        /// <summary>
        /// Shows the loader at once, then runs a full refresh, including the credit fragment, on a
        /// pool thread.
        /// </summary>
        public override void RefreshBySelectedSimChange()
        {
            ShowLoader();

            Task.Run(async () => await RefreshData(REFRESH_STANDARD));
        }

        public override void OnResume()
        {
            base.OnResume();

            // Records this fragment's page id on the activity when a controller was supplied.
            if (controller is not null)
            {
                controller.lastFragmentId = GetCurrentFragment();
            }

            if (Utility.IsGmsAvailable(Context))
            {
                MyFirebaseInstance.GetToken(token =>
                {
                    HandlePushNotificationToken(token);
                });
            }
        }

        /// <summary>
        /// Always returns the counters index, whichever pager page is showing.
        /// </summary>
        public int GetCurrentFragment()
        {
            return PAGE_INDEX_COUNTERS;
        }

        /// <summary>
        /// If building the adapter throws, the previous adapter stays in place.
        /// </summary>
        private void RefreshAdapter(Response homeData)
        {
            try
            {
                vwPager.Adapter = new DashboardPagerAdapter(ChildFragmentManager, homeData);
            }
            catch (Exception)
            {
                return;
            }
        }

        #region IDashboardView impl

        public void ManageException(Exception e)
        {
            ExceptionProvider.Instance.ProcessServerExpection(e);
        }

        /// <summary>
        /// Non-cancellable, so the user must press OK; the button only dismisses.
        /// </summary>
        public void ShowSimpleAlert(string e)
        {
            new Android.App.AlertDialog.Builder(Activity)
                    .SetMessage(e)
                    .SetCancelable(false)
                    .SetPositiveButton(GetString(Resource.String.ok), (senderAlert, args) =>
                    {
                        //ok
                    }).Show();
        }

        public void UpdateLoader(bool shouldShow)
        {
            // Drives the activity-wide loader through Utility, separate from this fragment's
            // mLoader.
            Utility.ShowLoader(shouldShow, RequireActivity(), "", "UpdateLoader");
        }

        /// <summary>
        /// Assumes the hosting context is MainActivity.
        /// </summary>
        public void OpenSectionFromDeepLink(string action)
        {
            ((MainActivity)Context).OpenSectionWithAction(action);
        }

        public void OpenLinkInExternalBrowser(string action)
        {
            Utility.OpenWebUrl(action);
        }

        /// <summary>
        /// Adds the SIM selector and credit child fragments and then processes any deeplink intent.
        /// </summary>
        public void SetInitialComponents()
        {
            AddSimSelector();
            AddSimCredit();

            HandlePushNotification();
        }

        /// <summary>
        /// Receives home data from the presenter. The token read is the one now held in
        /// ctsPagerRefresh, or None when it was cleared; a cancelled token makes the update end in
        /// the catch.
        /// </summary>
        public void UpdateDataHome(Response res, bool isSwipe, string selectedNumber)
        {
            try
            {
                CancellationToken token = ctsPagerRefresh?.Token ?? CancellationToken.None;

                // Were we already canceled?
                token.ThrowIfCancellationRequested();

                if (res != null)
                {
                    data = res;

                    RefreshUi(res);

                    // Clearing the source makes the next refresh's Cancel a no-op.
                    ctsPagerRefresh = null;
                }
                else
                {
                    // With no data only the swipe spinner is stopped; the loader view is not
                    // touched.
                    if (swipeRefreshLayout != null)
                        swipeRefreshLayout.Refreshing = false;
                }
            }
            catch (OperationCanceledException e)
            {
                Console.WriteLine(e.Message);
            }
        }

        public void GigaRegaloClicked()
        {
            // Asks the presenter for the section texts; the presenter may later call
            // OnGoToGigaRegaloForm.
            presenter?.CallGigaRegaloTestiSezione();
        }

        public void OnGoToGigaRegaloForm()
        {
            Intent intent = new Intent(Context, typeof(GigaRegaloActivity));
            Activity.StartActivity(intent);
        }

        #endregion
    }
}
