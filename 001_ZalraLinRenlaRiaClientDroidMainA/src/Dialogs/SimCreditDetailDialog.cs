/*
 * A light-themed dialog lists a SIM's balance elements, with two child fragments for the credit
 * summary and a SIM selector. NewInstance stores the balance data, phone number and hosting
 * activity. OnCreateView then places the content below the base header, fills both frame slots
 * with their fragments and binds a list adapter to the data. The first balance element is skipped
 * for the list, both at setup and on each refresh, and every resume reposts the stored data to the
 * adapter on the activity's UI thread.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::Android.Content;
    using global::Android.OS;
    using AndroidX.Fragment.App;
    using global::Android.Views;
    using global::Android.Widget;
    using Plugin.CurrentActivity;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
    using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
    using static ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance;
    using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
    using ZalraLin.RenlaRia.Common.BusinessLogic;

    public class SimCreditDetailDialog : BaseRenlaRiaDialog
    {
        private IEnumerable<BalanceElement> data;
        private string phoneNumber;
        private SimCreditDetailListAdapter adapter;
        /// <summary>
        /// Set only by NewInstance; RefreshUi posts its work through it.
        /// </summary>
        private BaseRenlaRiaActivity activity;

        public const string DialogTag = "SimCreditDetailDialog";

        private View vHeader;

        private TextView tvYourCredit;

        private FrameLayout flCredit;
        private ListView lvCredits;

        private Button btnClose;

        protected override int ContentLayoutId => Resource.Layout.dialog_sim_credit_detail;

        protected override string Title => GetString(Resource.String.dialog_sim_credit_detail_title);

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        /// <summary>
        /// Stores data, phone number and activity before the view exists; OnCreateView and OnResume
        /// both read them.
        /// </summary>
        public static SimCreditDetailDialog NewInstance(BaseRenlaRiaActivity context, IEnumerable<BalanceElement> data, string phoneNumber)
        {
            var dialog = new SimCreditDetailDialog(context);
            dialog.SetData(data);
            dialog.phoneNumber = phoneNumber;
            dialog.activity = context;
            return dialog;
        }

        public SimCreditDetailDialog(Context context) : base(context)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            this.vHeader = view.FindViewById<View>(Resource.Id.dialog_sim_credit_detail_v_header);
            this.tvYourCredit = view.FindViewById<TextView>(Resource.Id.dialog_sim_credit_tv_your_credit);
            this.flCredit = view.FindViewById<FrameLayout>(Resource.Id.dialog_sim_credit_detail_fl_credit);
            this.btnClose = view.FindViewById<Button>(Resource.Id.dialog_sim_credit_detail_btn_close);
            this.lvCredits = view.FindViewById<ListView>(Resource.Id.dialog_sim_credit_detail_lv_credits);

            // Puts the content below the base header; the cast assumes a RelativeLayout parent.
            var vContentParams = (RelativeLayout.LayoutParams)this.vContent.LayoutParameters;
            vContentParams.AddRule(LayoutRules.Below, Resource.Id.dialog_base_rl_header);
            this.vContent.LayoutParameters = vContentParams;
            // SetupComponents creates the adapter here, before OnResume calls RefreshUi, which
            // uses it.
            this.AddSimCredit();
            this.AddSimSelector();
            this.SetupComponents();

            return view;
        }
        private void SetupComponents()
        {

            tvYourCredit.Text = GetString(Resource.String.dialog_sim_credit_detail_your_credit);

            UserSimLogic.Instance.GetByPhoneNumber(phoneNumber);

            btnClose.Click += this.BtnClose_Click;

            // Skip(1) drops the first balance element; for example, four elements give three rows.
            adapter = new SimCreditDetailListAdapter(Activity, data.Skip(1));
            lvCredits.Adapter = adapter;
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();
            // The background image is applied after the base setup.
            SetWindowBackgroundImage(Resource.Drawable.background_credit);
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi(data);
        }

        public SimCreditDetailDialog SetData(IEnumerable<BalanceElement> data)
        {
            this.data = data;
            return this;
        }

        /// <summary>
        /// The array again leaves out the first element, and NotifyDataSetChanged redraws the list.
        /// </summary>
        public void RefreshUi(IEnumerable<BalanceElement> data)
        {
            activity.RunOnUiThread(() =>
            {
                this.adapter.SetData(data.Skip(1).ToArray());
                this.adapter.NotifyDataSetChanged();
            });
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Replace swaps out any fragment already in the slot, so building the view again does not
        /// stack credit fragments.
        /// </summary>
        private void AddSimCredit()
        {
            this.ChildFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.dialog_sim_credit_detail_fl_credit, SimCreditFragment.NewInstance(this.phoneNumber, false, true, null))
                .Commit();
        }

        /// <summary>
        /// The selector slot is looked up only by this transaction and is not kept in a field.
        /// </summary>
        private void AddSimSelector()
        {
            this.ChildFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.dialog_sim_credit_detail_fl_sim_selector, SimSelectorFragment.NewInstance(false, true))
                .Commit();
        }
    }
}
