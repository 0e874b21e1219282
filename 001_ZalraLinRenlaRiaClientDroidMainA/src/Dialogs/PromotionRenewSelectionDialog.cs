using Android.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs.Adapters;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Contracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Enumerators;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance;
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.App;
using AndroidX.Fragment.App;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs
{
    public class PromotionRenewSelectionDialog : BaseRenlaRiaDialog
    {
        IEnumerable<ActivePromotionDto> mPromotions;
        UserSim mUserSim;
        BaseRenlaRiaActivity mContext;

        public const string DialogTag = "PromotionRenewSelectionDialog";

        public static PromotionRenewSelectionDialog NewInstance(BaseRenlaRiaActivity context, UserSim userSim, IEnumerable<ActivePromotionDto> promotions)
        {
            var dialog = new PromotionRenewSelectionDialog(context)
            {
                mUserSim = userSim,
                mContext = context,
                mPromotions = promotions,
                mAdapter = new PromotionRenewSelectionAdapter(context, userSim, new List<ActivePromotionDto>(), null),
            };

            return dialog;
        }

        public PromotionRenewSelectionDialog() : base()
        {

        }

        public PromotionRenewSelectionDialog(Context context) : base(context)
        {

        }

        protected override int ContentLayoutId => Resource.Layout.dialog_promotion_renew_selection;

        protected override string Title => GetString(Resource.String.profile_promotions_title);

        protected override RenlaRiaThemeEnum DialogTheme => RenlaRiaThemeEnum.Light;

        TextView tvYourCredit;
        ListView lvPromotions;
        PromotionRenewSelectionAdapter mAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = base.OnCreateView(inflater, container, savedInstanceState);

            tvYourCredit = v.FindViewById<TextView>(Resource.Id.tv_txt_your_credit);
            lvPromotions = v.FindViewById<ListView>(Resource.Id.lvPromotions);

            var param = (RelativeLayout.LayoutParams)vContent.LayoutParameters;
            param.AddRule(LayoutRules.Below, Resource.Id.lyt_header);
            vContent.LayoutParameters = param;

            AddSimCredit();
            AddSimSelector();

            SetupComponents();

            return v;
        }

        private void SetupComponents()
        {
            tvYourCredit.Text = GetString(Resource.String.credit);

            lvPromotions.Adapter = mAdapter;
        }

        protected override void SetupDialog()
        {
            base.SetupDialog();

            SetWindowBackgroundImage(Resource.Drawable.login_bg_2);
        }

        void BtnClose_Click(object sender, System.EventArgs e)
        {
            Dismiss();
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshUi(mPromotions);
        }

        void RefreshUi(IEnumerable<ActivePromotionDto> data)
        {
            if (data != null)
            {
                mContext.RunOnUiThread(() =>
                {
                    mAdapter.SetData(data.ToArray());
                    mAdapter.NotifyDataSetChanged();
                });
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        void AddSimCredit()
        {
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fmSimCredit, SimCreditFragment.NewInstance(mUserSim?.PhoneNumber, false, true))
                .Commit();
        }

        void AddSimSelector()
        {
            ChildFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fmSimSelector, SimSelectorFragment.NewInstance(mUserSim, false))
                .Commit();
        }
    }
}
