/*
 * Runs the fast-recharge detail screen. It shows the chosen fast config's SIM, embeds a
 * TopUpAmountsFragment for picking an amount, and runs the recharge once the user confirms. The
 * selected config can change through the SIM picker dialog. The confirm button reads the amounts
 * fragment's choice, asks for confirmation, then calls the recharge logic. It finishes with a
 * completion dialog on success or the shared exception handling on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Payment.Dialog;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UsersActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Helpers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class TopUpFastDetailFragment : BaseRenlaRiaFragment
    {
        TopUpAmountsFragment amountsFragment;
        BaseUserActivity mActivity;

        /// <summary>
        /// Fast configs offered in the SIM picker; selected is the one whose phone number and
        /// contract are used for the recharge.
        /// </summary>
        IEnumerable<RechargeFastConfig> list;
        RechargeFastConfig selected;

        Button btnConfirm;

        View vSimSelector;
        TextView tvSimSelectorNickname;

        private ConfirmationDialog _dialog;

        private ProgressDialog _progressDialog;

        public RechargeTypeEnum RechargeType => RechargeTypeEnum.Fast;

        public static TopUpFastDetailFragment NewInstance(BaseUserActivity activity, IEnumerable<RechargeFastConfig> list)
        {
            var fragment = new TopUpFastDetailFragment() { mActivity = activity, list = list };
            return fragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Values passed to NewInstance take priority; the fallbacks cover creation by the
            // framework without them.
            mActivity = mActivity ?? Activity as BaseUserActivity;
            list = list ?? RechargeFastConfigLogic.Instance.Get();
            amountsFragment = TopUpAmountsFragment.NewInstance(RechargeType, mActivity);
            // Defaults to the first config, or null when there are none, in which case no nickname
            // is shown.
            selected = list.FirstOrDefault();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_top_up_fast_detail, container, false);

            btnConfirm = (Button)view.FindViewById(Resource.Id.btnTopUpDetailConfirm);
            vSimSelector = view.FindViewById(Resource.Id.viewTopUpDetailSimSelector);
            tvSimSelectorNickname = view.FindViewById<TextView>(Resource.Id.tvTopUpDetailSimSelectorNickname);

            // Commit schedules the transaction instead of running it at once, so the container in
            // the just-inflated view exists by the time the child is placed.
            AddAmountsFragment();
            SetupComponents();
            return view;
        }

        private void SetupComponents()
        {
            if (selected != null)
            {
                tvSimSelectorNickname.Text = selected.Sim.NickName;
            }

            vSimSelector.Click += delegate
            {
                // The returned task is not awaited; the dialog and its callback do the work.
                CallAmounts();
            };

            btnConfirm.Click += BtnConfirm_Click;
        }

        async Task CallAmounts()
        {
            async void OnSimSelected(UserSim obj)
            {
                // First throws if no config holds the chosen SIM; otherwise later recharges use
                // the matching config's phone number and contract.
                selected = list.Where(el => el.Sim.Equals(obj)).First();

                var loader = MyProgressDialog.CreateSimple(Activity);
                loader.Show();

                await RechargeAmountLogic.Instance.GetAsync(RechargeType, obj.PhoneNumber, "");

                loader.Dismiss();

                Activity.RunOnUiThread(() => { tvSimSelectorNickname.Text = obj.NickName; });
            }

            // The picker starts on the current config's SIM and lists the SIM of every config.
            var dialog = SimFastSelectorDialog.NewInstance(Activity, Resource.String.dialog_top_up_fast_config_select_sim_group,
                (UserSim)selected.Sim, list.Select(el => el.Sim), OnSimSelected);
            dialog.SetDismissListener((Activity as MainActivity).chatAlertTrigger);
            dialog.Show(FragmentManager, nameof(SimFastSelectorDialog));


        }

        void ExecuteActionConfirm(RechargeAmount amount)
        {
            InterfacesResolver.Resolve<IAnalyticsHandler>().RicFacStep1();

            var loader = MyProgressDialog.CreateSimple(Activity);
            loader?.Show();

            // ContinueWith runs on a pool thread, so every UI change inside is posted with
            // RunOnUiThread.
            RechargeLogic.Instance.ExecFastRecharge(selected.PhoneNumber, selected.ContractId, amount.Value).
                ContinueWith(arg =>
                {
                    try
                    {
                        Activity.RunOnUiThread(() => _progressDialog = MyProgressDialog.CreateSimple(Activity));

                        // Reading Result rethrows a failed recharge as an exception, which sends
                        // it to the catch block instead of the completion dialog.
                        var result = arg.Result;

                        Activity.RunOnUiThread(() => RechargeCompletedDialog.NewInstance(mActivity, result, RechargeType, -1).Show(mActivity.SupportFragmentManager, nameof(RechargeCompletedDialog)));
                    }
                    catch (Exception ex)
                    {
                        if (Activity != null)
                        {
                            Activity.RunOnUiThread(() =>
                            {
                                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                            });
                        }

                    }

                    finally
                    {
                        // Both loaders are closed whether the recharge succeeded or failed.
                        if (Activity != null)
                        {
                            Activity.RunOnUiThread(() =>
                            {
                                _progressDialog?.Cancel();
                            });
                        }

                        loader?.Dismiss();
                    }

                });
        }

        void BtnConfirm_Click(object sender, EventArgs e)
        {
            // The selection lives in the embedded amounts fragment; null means no cell was tapped
            // yet.
            var amount = amountsFragment.GetSelected();

            if (amount == null)
            {
                Toast.MakeText(Activity, Resource.String.error_fragment_top_up_fast_config_no_amount_selected, ToastLength.Short).Show();
                return;
            }

            // The amount is captured here, so a later tap on another cell does not change what
            // this dialog confirms.
            _dialog = new ConfirmationDialog.Builder(Context).SetTitle("Ricarica Facile")
                .SetBody("Per procedere al pagamento della ricarica richiesta premere sul tasto Conferma")
                .SetButtonText("CONFERMA").SetButtonAction(() =>
                {
                    ExecuteActionConfirm(amount);
                    _dialog.Dismiss();
                }).SetDismissAction(() =>
                {
                    // The state-loss variant lets the dialog close even when the activity has
                    // already saved its state.
                    _dialog.DismissAllowingStateLoss();
                }).Create();
            _dialog.Show(Activity.SupportFragmentManager, nameof(ConfirmationDialog));


        }

        void AddAmountsFragment()
        {
            FragmentManager.BeginTransaction().Replace(Resource.Id.flTopUpDetailAmountsContainer, amountsFragment)
                .Commit();
        }
    }
}
