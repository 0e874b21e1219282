/*
 * Shows a vertical list of SIM migration state entries read from the shared UserInfoLogic
 * instance. OnCreateView inflates the layout, looks up the list and loader views, builds an empty
 * adapter, attaches it, and then fills it through UpdateFragment. UpdateFragment is an override of
 * the base updater, so each later call re-reads the current entries and hands them to the same
 * adapter.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.ItemDecorators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.SimEvolution.Fragments
{
    public class SimStateFragment : UpdaterFragment
    {
        private RecyclerView _simStateListRv;
        private SimStateListAdapter _adapter;
        private List<SimEvolutionState> _listSimMigrationState;
        private LinearLayout _mLoader;

        /// <summary>
        /// Fixed value; every instance reports the same recharge type.
        /// </summary>
        public RechargeTypeEnum RechargeType => RechargeTypeEnum.CreditoCardSim;

        public SimStateFragment() { }
        public static SimStateFragment NewInstance()
        {
            return new SimStateFragment();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_sim_recharge_credit_card_state, container, false);
            InitUiRefs(view);
            ConfigUiRefs(view);
            // Must run after InitUiRefs, because UpdateFragment calls into _adapter, which is only
            // created there.
            UpdateFragment();

            return view;
        }

        private void InitUiRefs(View view)
        {
            _simStateListRv = view.FindViewById<RecyclerView>(Resource.Id.sim_state_list_rv);
            var layoutManager = new LinearLayoutManager(Activity) { Orientation = LinearLayoutManager.Vertical };
            _simStateListRv.SetLayoutManager(layoutManager);
            _simStateListRv.AddItemDecoration(new DividerItemDecoration(Context, Resource.Drawable.divider_simple_transparent_list));
            _mLoader = view.FindViewById<LinearLayout>(Resource.Id.loader);
            // Starts with no data; entries arrive only through UpdateAdapter.
            _adapter = new SimStateListAdapter();
        }

        private void ConfigUiRefs(View view)
        {
            _listSimMigrationState = UserInfoLogic.Instance.MigrationDetails?.EntriesSim;
            _simStateListRv.SetLayoutManager(new LinearLayoutManager(Activity));
            _simStateListRv.SetAdapter(_adapter);
        }

        public override void UpdateFragment()
        {
            // Re-read on every call, so the list reflects whatever MigrationDetails holds now; it
            // is null when MigrationDetails is null.
            _listSimMigrationState = UserInfoLogic.Instance.MigrationDetails?.EntriesSim;
            _adapter.UpdateAdapter(_listSimMigrationState);
        }
    }
}
