using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.Amounts;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic
{
    /// <summary>The automatic top-ups set up: each can get another amount or be removed; SIMs without one can get one.</summary>
    public class RechargeAutomaticDetailFragment : BaseRenlaRiaFragment
    {
        Action cancelAction;
        IEnumerable<RechargeAutomaticConfig> configurations;

        public static RechargeAutomaticDetailFragment NewInstance(Activity activity, Action cancelAction, IEnumerable<RechargeAutomaticConfig> configurations)
        {
            // ToList keeps a list copy of configurations, and a null argument throws here.
            return new RechargeAutomaticDetailFragment { cancelAction = cancelAction, configurations = configurations.ToList() };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_recharge_automatic_detail, container, false);
            var list = view.FindViewById<LinearLayout>(Resource.Id.rechargeAutomaticDetail_ll_list);
            foreach (var config in configurations ?? Enumerable.Empty<RechargeAutomaticConfig>())
            {
                var row = inflater.Inflate(Resource.Layout.item_recharge_automatic, list, false);
                var card = RechargeAutomaticConfigLogic.Instance.CreditCardDto(config.ContractId);
                // The SIM's nickname is shown when there is one, and the phone number otherwise.
                row.FindViewById<TextView>(Resource.Id.itemRechargeAutomatic_tv_phone).Text = config.Sim?.NickName ?? config.PhoneNumber;
                row.FindViewById<TextView>(Resource.Id.itemRechargeAutomatic_tv_detail).Text =
                    GetString(Resource.String.recharge_automatic_detail, config.Threshold, config.AmountLabelValue ?? config.AmountValue, card?.Code);
                row.FindViewById<Button>(Resource.Id.itemRechargeAutomatic_btn_edit).Click += async (sender, e) =>
                {
                    // The threshold is stored with "€", which is stripped before amounts are
                    // requested, so "5€" is sent as "5".
                    var amounts = await RechargeAmountLogic.Instance.GetAsync(RechargeTypeEnum.Automatic, config.PhoneNumber, config.Threshold.Replace("€", ""));
                    RechargeAmountFastSelectorDialog.NewInstance(Activity, amounts, Resource.String.recharge_select_amount, async amount =>
                    {
                        // The raw value and its label are changed together and saved in one call.
                        config.AmountValue = amount.Value;
                        config.AmountLabelValue = amount.AmountValue;
                        await RechargeAutomaticConfigLogic.Instance.SaveAndUpdate(config);
                        // cancelAction runs only after the save has completed, and after a removal
                        // in the same way.
                        cancelAction?.Invoke();
                    }).Show(ChildFragmentManager, RechargeAmountFastSelectorDialog.DialogTag);
                };
                row.FindViewById<Button>(Resource.Id.itemRechargeAutomatic_btn_remove).Click += (sender, e) =>
                    new AlertDialog.Builder(Activity).SetMessage(Resource.String.recharge_automatic_remove_confirm)
                        .SetPositiveButton(Resource.String.recharge_confirm, async (s, a) =>
                        {
                            await RechargeAutomaticConfigLogic.Instance.RemoveAndUpdate(config);
                            cancelAction?.Invoke();
                        })
                        .SetNegativeButton(Resource.String.recharge_cancel, (s, a) => { }).Show();
                list.AddView(row);
            }
            var btnAdd = view.FindViewById<Button>(Resource.Id.rechargeAutomaticDetail_btn_add);
            // Add is shown only while some user SIM has no automatic top-up. This is checked once,
            // when the view is created.
            btnAdd.Visibility = RechargeAutomaticConfigLogic.Instance.GetUserSimsWitoutAutomaticRecharge().Any() ? ViewStates.Visible : ViewStates.Gone;
            btnAdd.Click += (sender, e) => StartActivity(new Intent(Context, typeof(RechargeAutomaticConfigurationActivity)));
            return view;
        }
    }
}
