/*
 * Screen showing traffic and costs for one SIM. It embeds a summary fragment for the selected
 * SIM's number and offers a fast selector to switch SIMs, which updates both the nickname and the
 * summary. The selector row appears only when the user has more than one SIM. While resumed, it
 * also registers a chat alert trigger on the host activity and can open the chat screen.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Adapters;
using System;
using Android.Text;
using Android.Text.Style;
using Android.Net;
using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Utils.Extensions;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using AndroidX.RecyclerView.Widget;
using AndroidX.Fragment.App;
using static Java.Util.Jar.Attributes;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments.Interfaces;
using System.Linq;
using ZalraLin.RenlaRia.Common.Functionality.ChatAlert;
using Android.InputMethodServices;
using Android.Views.InputMethods;
using Android.App;
using Android.Telephony;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TrafficAndCostsFragment : MainChildFragment, IChatTimerHelper, IChatViewDisplayer, IChatBack
    {
        private TrafficAndCostsSummaryFragment summaryFragment;
        private UserSim selectedSim;
        private View cntSimSelector;
        private View vSimDropDown;
        private TextView tvSimNickname;

        protected override Utils.Enumerators.RenlaRiaThemeEnum Theme
        {
            get
            {
                return Utils.Enumerators.RenlaRiaThemeEnum.Light;
            }
        }

        public override int TitleResId
        {
            get { return Resource.String.dashboard_traffic_cost; }
        }

        public static TrafficAndCostsFragment NewInstance()
        {
            TrafficAndCostsFragment TrafficAndCostsFragment = new TrafficAndCostsFragment();
            return TrafficAndCostsFragment;
        }

        public bool isBack { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Captured once. Later changes come only from the fast selector dialog, not from the
            // global selected SIM.
            selectedSim = SelectedSim;
            // Created before any view exists, so the same summary instance survives view
            // recreation. Its number is null when no SIM is selected.
            summaryFragment = TrafficAndCostsSummaryFragment.NewInstance(selectedSim?.PhoneNumber);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.traffic_and_costs_fragment, container, false);

            cntSimSelector = view.FindViewById(Resource.Id.cntSimSelector);
            tvSimNickname = view.FindViewById<TextView>(Resource.Id.tvSimNickname);
            vSimDropDown = view.FindViewById(Resource.Id.vSimDropDown);

            AddSummaryFragment();
            // Must follow the FindViewById calls above, because SetupComponents and RefreshUi use
            // those views.
            SetupComponents();
            RefreshUi();

            return view;
        }

        private void SetupComponents()
        {
            vSimDropDown.Click += (sender, e) =>
            {
                // Order matters: the local SIM is updated before RefreshUi reads it and before the
                // summary receives the new number.
                Action<UserSim> action = (obj) =>
                {
                    selectedSim = obj;
                    RefreshUi();
                    summaryFragment.SetPhoneNumber(selectedSim.PhoneNumber);
                };

                SimFastSelectorDialog dialog = SimFastSelectorDialog.NewInstance(Activity, Resource.String.traffic_and_costs_title, selectedSim, action);
                // The chat alert trigger is the dismiss listener, so closing the dialog notifies
                // it.
                dialog.SetDismissListener(((MainActivity)Activity).chatAlertTrigger);
                dialog.Show(FragmentManager, "SimFastSelectorDialog");
            };

            // With zero or one SIM there is nothing to choose, so the row is hidden. RefreshUi
            // repeats this check because the SIM count can change between resumes.
            if (UserSimLogic.Instance.Get().Count() <= 1)
                cntSimSelector.Visibility = ViewStates.Gone;
            else
                cntSimSelector.Visibility = ViewStates.Visible;
        }

        private void RefreshUi()
        {
            Activity.RunOnUiThread(() => {

                // Without a SIM, the shared DefaultNumber text is shown.
                tvSimNickname.Text = selectedSim != null ? selectedSim.NickName : DefaultNumber;

                if (UserSimLogic.Instance.Get().Count() <= 1)
                    cntSimSelector.Visibility = ViewStates.Gone;
                else
                    cntSimSelector.Visibility = ViewStates.Visible;
            });

        }

        private void AddSummaryFragment()
        {
            // Added to the back stack, unlike in MainChildFragment.PerformAddFragment.
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.flContent, summaryFragment)
                .AddToBackStack(null)
                .Commit();
        }

        #region Chat
        public void StartTimer()
        {
            Activity.chatAlertTrigger.StartTimer();
        }

        public void DisplayChatWebview()
        {
            Intent intent = App.Chat.VivochaActivity.CreateIntentForSection(Activity, isBack, UserSimLogic.Instance.UrlChat, false, true);
            // Request code 20 tags the result of the chat screen, and isBack is forwarded to it.
            StartActivityForResult(intent, 20);
        }
        #endregion

        #region Chat lifecycle

        public override void OnResume()
        {
            base.OnResume();

            RefreshUi();
            // Created on every resume and removed on every pause, so the trigger exists only while
            // this screen is in front.
            Utils.Helpers.ChatAlertHelper.CreateChatAlertTrigger(Activity, this);
        }

        public override void OnPause()
        {
            base.OnPause();

            Utils.Helpers.ChatAlertHelper.RemoveChatAlertTrigger(Activity);
        }
        #endregion
    }
}
