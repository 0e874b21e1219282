/*
 * Shows the nickname of a SIM, with an optional add button and a dropdown that opens the SIM
 * selector dialog. Both buttons first pass a navigation check through the host activity. The
 * nickname is rewritten when the receiver gets a SIM-sync or selected-SIM broadcast, which reaches
 * the fragment through a static callback set between OnStart and OnStop.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimAssociation;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.AppSemplified.MVP;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class SimSelectorFragment : BaseRenlaRiaFragment
    {
        private SimSelectorReceiver receiver;
        bool showAddButton;
        bool showSelectorBtn;
        private UserSim userSim;
        public static SimSelectorFragment NewInstance(bool showAddBtn = true, bool showSelectorBtn = true)
        {
            // This overload reads the selected SIM at creation time and shows the add button by
            // default; the other overload hides it by default.
            return NewInstance(UserSimLogic.Instance.SelectedSim, showAddBtn, showSelectorBtn);
        }
        public static SimSelectorFragment NewInstance(UserSim userSim, bool showAddBtn = false, bool showSelectorBtn = true)
        {
            var functionDetailFragment = new SimSelectorFragment
            {
                showAddButton = showAddBtn,
                showSelectorBtn = showSelectorBtn,
                userSim = userSim,
            };

            return functionDetailFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Created once here and registered only while the fragment is resumed.
            receiver = new SimSelectorReceiver();
        }
        private RelativeLayout ivAdd;
        private ImageView ivDropDown;
        private TextView tvNickname;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.user_sim_selector_fragment, container, false);
            
            ivAdd = view.FindViewById<RelativeLayout>(Resource.Id.ivAdd);
            ivAdd.Click += IvAdd_Click;
            // Gone removes the add button from the layout, while the dropdown below uses Invisible
            // and keeps its space.
            if(showAddButton == false)
                ivAdd.Visibility = ViewStates.Gone;
            
            ivDropDown = view.FindViewById<ImageView>(Resource.Id.ivDropDown);
            ivDropDown.Click += IvDropDown_Click;
            if(showSelectorBtn == false)
                ivDropDown.Visibility = ViewStates.Invisible;

            tvNickname = view.FindViewById<TextView>(Resource.Id.tvNickname);
            // Tapping the nickname behaves like tapping the dropdown arrow.
            tvNickname.Click += IvDropDown_Click;

            SetNickname(userSim);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The runtime filter lists only the sync-completed action. OnPause unregisters the
            // receiver, so each registration is paired with one removal.
            Activity.RegisterReceiver(receiver, new IntentFilter("renlaria.content.intent.COMPLETED_USER_SIM_SYNC"));
        }

        public override void OnPause()
        {
            base.OnPause();
            Activity.UnregisterReceiver(receiver);
        }

        private void IvAdd_Click(object sender, EventArgs e)
        {
            // Requires the host activity to implement IAppSemplifiedView, or the cast throws. When
            // the check fails, nothing opens.
            if (!AppSemplifiedLogic.Instance.CheckNavigationSection((IAppSemplifiedView)Activity))
                return;
            
            Intent intent = new Intent(Activity, typeof(SimAssociationActivity));
            StartActivity(intent);
        }

        private void IvDropDown_Click(object sender, EventArgs e)
        {
            if (AppSemplifiedLogic.Instance.CheckNavigationSection((IAppSemplifiedView)Activity))
                SimSelectorDialog.NewInstance(Activity).Show((Activity as FragmentActivity).SupportFragmentManager, "SimSelectorDialog");
        }

        public void RefreshUi(UserSim data)
        {
            userSim = data;
            SetNickname(userSim);
        }
        /// <summary>
        /// A null SIM shows DefaultNumber. Both branches post to the UI thread, so the receiver
        /// callback can call this.
        /// </summary>
        private void SetNickname (UserSim sim)
        {
            if (sim == null)
            {
                Activity.RunOnUiThread(() => 
                {
                    tvNickname.Text = DefaultNumber;
                });
                return;
            }
            Activity.RunOnUiThread(() =>
            {
                tvNickname.Text = sim.NickName;
            });
        }

        /// <summary>
        /// Only valid after OnCreateView has found ivAdd.
        /// </summary>
        public void ShowAddButton(bool show)
        {
            ivAdd.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }

        #region Update from outside


        /// <summary>
        /// Static and shared by all instances: the last started fragment receives updates, and any
        /// OnStop clears them.
        /// </summary>
        private static Action receiverAction;

        [BroadcastReceiver(Enabled = true, Exported = true)]
        [IntentFilter(new[] { "renlaria.content.intent.COMPLETED_USER_SIM_SYNC", "renlaria.content.intent.CHANGE_USER_SIM_SELECTED" })]
        private class SimSelectorReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                receiverAction?.Invoke();
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            receiverAction = () => {
                // A null selected SIM leaves the current nickname in place, unlike
                // SetNickname(null), which shows DefaultNumber.
                if (UserSimLogic.Instance.SelectedSim != null)
                    RefreshUi(UserSimLogic.Instance.SelectedSim);
            };
        }

        public override void OnStop()
        {
            base.OnStop();
            receiverAction = null;
        }
        #endregion
    }
}
