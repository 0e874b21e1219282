/*
 * Shows the store's app categories in a vertical list loaded from RenlaRiaServices.GetStoreApps.
 * OnCreate builds the adapter with an empty array, and OnCreateView attaches it to the
 * RecyclerView and starts a load. The fetch runs on a worker task, and every view change it causes
 * is posted back through Activity.RunOnUiThread. A loader view is shown before the fetch and
 * hidden in a finally block, so it goes away on success and on error alike. OnResume and OnPause
 * attach and detach the host's chat alert trigger.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Chat;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments.Interfaces;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using Android.Util;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Store.GetApps;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;
using Android.Content;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class AppStoreFragment : MainChildFragment, IChatTimerHelper, IChatViewDisplayer, IChatBack
    {
        /// <summary>
        /// Passed unchanged to VivochaActivity.CreateIntentForSection when the chat view is opened.
        /// </summary>
        public bool isBack { get; set; }

        private Context context;

        protected override RenlaRiaThemeEnum Theme => RenlaRiaThemeEnum.Light;

        AppStoreCategoriesAdapter mCategorisAdapter;
        View mLoader;
        RecyclerView rvCategories;

        public override int TitleResId => Resource.String.tab_menu_app_store;

        public static AppStoreFragment NewInstance(Context context)
        {
            var instance = new AppStoreFragment();
            // Held only in a field and not in the fragment arguments, so it is set only when the
            // fragment is built through NewInstance.
            instance.context = context;
            return instance;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Created empty so the RecyclerView has an adapter as soon as the view exists;
            // RefreshUi later swaps data into this same adapter instead of replacing it.
            mCategorisAdapter = new AppStoreCategoriesAdapter(Activity, new StoreAppCategory[0]);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            var view = inflater.Inflate(Resource.Layout.fragment_app_store_list, container, false);

            mLoader = view.FindViewById<View>(Resource.Id.ll_loader);

            rvCategories = view.FindViewById<RecyclerView>(Resource.Id.appStoreRecyclerView);
            LinearLayoutManager llManager = new LinearLayoutManager(Activity);
            llManager.Orientation = LinearLayoutManager.Vertical;
            rvCategories.SetLayoutManager(llManager);
            rvCategories.SetAdapter(mCategorisAdapter);

            // Every view creation starts a fresh fetch; no list is restored from saved state.
            RefreshDataWithLoader();

            return view;
        }

        private void RefreshDataWithLoader()
        {
            // Posted to the UI thread because views may only be changed there, and the loader has
            // to be visible before the background fetch begins.
            Activity.RunOnUiThread(() =>
            {
                mLoader.Visibility = ViewStates.Visible;
            });

            // The network call runs on a thread-pool task so OnCreateView returns at once; the
            // task is not awaited.
            Task.Run(async () =>
            {
                await RefreshData();
            });
        }

        private async Task RefreshData()
        {

            try
            {
                // A successful response goes straight to RefreshUi, which posts its own work back
                // to the UI thread.
                RefreshUi(await RenlaRiaServices.GetStoreApps());
            }
            catch (System.Exception ex)
            {
                // Errors are handed to ExceptionProvider on the UI thread, and the list keeps
                // whatever rows it already showed.
                Activity.RunOnUiThread(() =>
                {
                    ExceptionProvider.Instance.ProcessServerExpection(ex);
                });
            }
            finally
            {
                Activity.RunOnUiThread(() =>
                {
                    mLoader.Visibility = ViewStates.Gone;
                });
            }
        }


        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// A null response or null List is ignored, leaving the current rows; otherwise the list is
        /// copied to an array and the whole adapter is redrawn.
        /// </summary>
        public void RefreshUi(Response data)
        {
            if (data != null && data.List != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    mCategorisAdapter.SetData(data.List.ToArray());
                    mCategorisAdapter.NotifyDataSetChanged();
                });
            }

        }

        public void StartTimer()
        {
            Activity.chatAlertTrigger.StartTimer();
        }

        public void DisplayChatWebview()
        {
            // Builds the chat intent from the chat URL held by UserSimLogic and the current isBack
            // value, then starts it for a result.
            var prevIntent = VivochaActivity.CreateIntentForSection(Activity, isBack, UserSimLogic.Instance.UrlChat, false, true);

            Activity.StartActivityForResult(prevIntent, 20);
        }

        public override void OnResume()
        {
            base.OnResume();
            // The trigger created here is removed in OnPause, so chat alerts are active only while
            // this fragment is resumed.
            ChatAlertHelper.CreateChatAlertTrigger(Activity, this);
        }

        public override void OnPause()
        {
            base.OnPause();

            ChatAlertHelper.RemoveChatAlertTrigger(Activity);
        }
    }
}
