/*
 * Hosts the signed-in user's main sections in main_container, one at a time, with a side drawer to
 * switch among them. OnCreate wires the drawer's buttons and logout, starts a Synchronizer and
 * shows the section whose id the intent carries, the dashboard by default. MainChildFragment
 * sections go through ShowFragment, which records them in fragment and lastFragmentId so the
 * refresh calls can reach them. The drawer's FAQ, user info and settings go through OpenSection,
 * which clears fragment. A push intent waits in pushIntent until the next GoToDashboard hands it
 * to the dashboard, just once.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Dashboard.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.ESim;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Login;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Components;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Sync;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    // The signed-in user's home: shows one main section at a time (the dashboard first).
    [Activity(Theme = "@style/AppTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class MainActivity : BaseUserActivity
    {
        public const string CHANNEL_ID = "renlaria_notifications";
        public const string EXTRA_KEY_START_FRAGMENT_ID = "EXTRA_KEY_START_FRAGMENT_ID";

        // Main sections, as the widgets, the FAQ and the banners number them.
        public const int FRAGMENT_DASHBOARD = 0, FRAGMENT_APP_STORE = 4, FRAGMENT_TRAFFIC_AND_COSTS = 5, FRAGMENT_SIM_EVOLUTION = 8;

        /// <summary>
        /// Set only by ShowFragment, so it names the last section shown through it, not a recharge
        /// or drawer section.
        /// </summary>
        public int lastFragmentId;
        /// <summary>
        /// The page the next dashboard opens at. GoToDashboard uses it once and resets it to 0.
        /// </summary>
        public int dashboardStartPage;
        /// <summary>
        /// The intent that may carry a notification's message id; GoToDashboard consumes and clears
        /// it.
        /// </summary>
        private Intent pushIntent;

        protected override string ToolbarTitle => GetString(Resource.String.home_menu_item);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            InitToolbarComponents();
            // After logout, the widgets are refreshed and the login screen is started.
            // FinishAffinity then closes this task's activities, so Back cannot return here.
            FindViewById<Button>(Resource.Id.btLogout).Click += async (sender, e) =>
            {
                await AuthLogic.Instance.ExecuteLogout();
                GeneralTools.UpdateMyWidgets(this);
                StartActivity(new Intent(this, typeof(LoginActivity)));
                FinishAffinity();
            };
            new Synchronizer(this).Start();
            mDrawerLayout = FindViewById<MyDrawerLayout>(Resource.Id.drawer_layout);
            FindViewById<Button>(Resource.Id.menuAppStore).Click += (sender, e) => SetFragmentBy(FRAGMENT_APP_STORE);
            FindViewById<Button>(Resource.Id.menuFaq).Click += (sender, e) => OpenSection(FaqListFragment.NewInstance(), Resource.String.faq_title);
            FindViewById(Resource.Id.menuUserInfo).Click += (sender, e) => OpenSection(UserInfoDetailFragment.NewInstance(), Resource.String.user_info_menu_item);
            FindViewById(Resource.Id.menuSettings).Click += (sender, e) => OpenSection(SettingsFragment.NewInstance(this), Resource.String.title_activity_settings);
            // Stored before SetFragmentBy, so that if the start section is the dashboard, the
            // launch intent reaches it.
            pushIntent = Intent;
            // A null Intent or an absent extra gives FRAGMENT_DASHBOARD; unknown ids also end on
            // the dashboard in SetFragmentBy.
            SetFragmentBy(Intent?.GetIntExtra(EXTRA_KEY_START_FRAGMENT_ID, FRAGMENT_DASHBOARD) ?? FRAGMENT_DASHBOARD);
            if (PreferencesHandler.GetBoolean("start_with_menu", false))
                mDrawerLayout.OpenDrawer(AndroidX.Core.View.GravityCompat.Start);
            // When the auto-navigation check returns ESIM, an eSIM dialog opens over the first
            // section.
            if (CheckAutoNavigation() == DeepLinkTypeEnum.ESIM)
                new EsimDialog().Show(SupportFragmentManager, EsimDialog.DialogTag);
        }

        // A notification opened while the app runs: the dashboard confirms its reading and opens its section.
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            pushIntent = intent;
            // Whatever section is open, a new intent brings back the dashboard, which receives
            // that intent.
            GoToDashboard();
        }

        // Back closes the open drawer, else goes from a section to the dashboard, else leaves.
        public override void OnBackPressed()
        {
            if (mDrawerLayout.IsDrawerOpen(AndroidX.Core.View.GravityCompat.Start)) CloseDrawers();
            else if (!IsDashboardOnScreen) GoToDashboard();
            else base.OnBackPressed();
        }

        /// <summary>
        /// Looks at the container itself rather than the fragment field, which OpenSection clears
        /// and ShowRecharge leaves unchanged.
        /// </summary>
        private bool IsDashboardOnScreen => SupportFragmentManager.FindFragmentById(Resource.Id.main_container) is DashboardFragment;

        // Shows a main section of the drawer in the main container.
        private void OpenSection(AndroidX.Fragment.App.Fragment section, int titleResId)
        {
            CloseDrawers();
            // Drawer sections are not recorded, so fragment is cleared and the forwarding calls
            // below do nothing while one is shown.
            fragment = null;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_container, section).Commit();
            SetToolbarTitle(titleResId);
        }

        public void GoToDashboard()
        {
            SetToolbarTitle(Resource.String.home_menu_item);
            // Only an intent with a push message id is passed on. pushIntent is then cleared, so a
            // later return to the dashboard does not reopen the same notification.
            var opened = pushIntent?.GetStringExtra(Utility.PUSH_NOTIFICATION_EXTRA_ID_MESSAGE) != null ? pushIntent : null;
            pushIntent = null;
            ShowFragment(FRAGMENT_DASHBOARD, DashboardFragment.NewInstance(this, dashboardStartPage, opened));
            // For example, "dashboard_active_promotions" sets PAGE_INDEX_ACTIVE_PROMOTIONS, this
            // dashboard opens on it, and the next one starts at page 0.
            dashboardStartPage = 0;
        }

        public void SetFragmentBy(int fragmentId)
        {
            // Ids 1, 2 and 3 go through the recharge and promotion helpers, and 4, 5 and 8 through
            // ShowFragment. Any other id, 0 included, shows the dashboard.
            switch (fragmentId)
            {
                case 1: GoToRecharge(); break;
                case FRAGMENT_APP_STORE:
                    ShowFragment(fragmentId, AppStoreFragment.NewInstance(this));
                    break;
                case FRAGMENT_TRAFFIC_AND_COSTS:
                    ShowFragment(fragmentId, TrafficAndCostsFragment.NewInstance());
                    break;
                case 2: GoToActivePromotions(); break;
                case 3: GoToAvailablePromotions(); break;
                case FRAGMENT_SIM_EVOLUTION:
                    ShowFragment(fragmentId, SimStateFragment.NewInstance());
                    break;
                default:
                    GoToDashboard();
                    break;
            }
        }

        // The actions of push notifications, banners and expired-promotion dialogs.
        public void OpenSectionWithAction(string action)
        {
            // An unknown action does nothing and leaves the current section on screen.
            switch (action)
            {
                case "dashboard_active_promotions":
                    dashboardStartPage = DashboardFragment.PAGE_INDEX_ACTIVE_PROMOTIONS;
                    GoToDashboard();
                    break;
                case "top_up": GoToRecharge(); break;
                case "active_promotions": GoToActivePromotions(); break;
                case "available_promotions": GoToAvailablePromotions(); break;
                case "traffic_costs": GoToTrafficAndCosts(); break;
            }
        }

        public void OpenSectionFromInternalAction(string action) => OpenSectionWithAction(action);

        /// <summary>
        /// 5 is FRAGMENT_TRAFFIC_AND_COSTS.
        /// </summary>
        public void GoToTrafficAndCosts() => SetFragmentBy(5);

        /// <summary>
        /// Acts only while the recorded fragment is a DashboardFragment; otherwise the cast gives
        /// null and nothing happens.
        /// </summary>
        public void GigaRegaloClicked() => (fragment as DashboardFragment)?.GigaRegaloClicked();

        /// <summary>
        /// Forwards to the recorded section and does nothing when fragment is null, as after
        /// OpenSection.
        /// </summary>
        public void SetAllowNextResumeRefresh(bool allowResumeRefresh) => fragment?.SetAllowNextResumeRefresh(allowResumeRefresh);

        public void RefreshDataAfterChangeSim() => fragment?.RefreshBySelectedSimChange();

        // The header shows the selected line in the toolbar's title where the dashboard is on screen; a section keeps its title.
        public void RefreshHeader()
        {
            // Shows the selected SIM's nickname, or the home title when there is no SIM or no
            // nickname.
            if (IsDashboardOnScreen) SetToolbarTitle(UserSimLogic.Instance.SelectedSim?.NickName ?? GetString(Resource.String.home_menu_item));
        }

        /// <summary>
        /// Does nothing while the drawer layout is not set.
        /// </summary>
        public void CloseDrawers() => mDrawerLayout?.CloseDrawers();

        private void ShowFragment(int fragmentId, MainChildFragment child)
        {
            CloseDrawers();
            // Both fields are set before the commit, which runs asynchronously, so fragment points
            // to the child before the child is attached.
            lastFragmentId = fragmentId;
            fragment = child;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.main_container, child).Commit();
        }
    }
}
