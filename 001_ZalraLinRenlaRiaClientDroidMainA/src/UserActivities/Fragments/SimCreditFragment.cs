using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Class;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts.GetBalance;
using Exception = System.Exception;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Fragments
{
    public class SimCreditFragment : BaseRenlaRiaFragment
    {
        public Response ResponseGetBalance;

        private IEnumerable<BalanceElement> balances;

        private BalanceElement FinalBalance
        {
            get
            {
                return balances?.FirstOrDefault();
            }
        }
        
        private bool showBackground;

        private bool allowClick;

        private Action<Response> Action;

        public TextView tvCredit;

        public static SimCreditFragment NewInstance(string phoneNumber, Action<Response> action)
        {
            return NewInstance(phoneNumber, true, action);
        }
        
        public static SimCreditFragment NewInstance(string phoneNumber, bool showBackground = true, Action<Response> action = null)
        {
            return NewInstance(phoneNumber, true, showBackground, action);
        }
        public static SimCreditFragment NewInstance(string phoneNumber, bool allowClick, bool showBackground = true, Action<Response> action = null)
        {
            var functionDetailFragment = new SimCreditFragment();
            {
                functionDetailFragment.showBackground = showBackground;
                functionDetailFragment.phoneNumber = phoneNumber;
                functionDetailFragment.allowClick = allowClick;
                functionDetailFragment.Action = action;
            }

            return functionDetailFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        private async Task GetBalanceAsyncOnClick()
        {
            Utility.ShowLoader(true, RequireActivity());
            try
            {

                var result = await BalanceLogic.Instance?.GetBalanceAsync(phoneNumber);
                ResponseGetBalance = result;
                balances = ResponseGetBalance?.List;
                if (balances?.Count() > 0)
                {
                    SimCreditDetailDialog.NewInstance(Activity, balances, phoneNumber)
                        .Show((Activity as FragmentActivity).SupportFragmentManager, "SimCreditDetailDialog");
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Utility.ShowLoader(false, RequireActivity());
            }
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.user_sim_credit_fragment, container, false);
            view.Click += (sender, e) =>
            {
                if (allowClick)
                    GetBalanceAsyncOnClick();
            };

            tvCredit = view.FindViewById<TextView>(Resource.Id.tvCredit);
            if (FinalBalance == null)
                ResetCredit();
            else
                tvCredit.Text = FinalBalance.AmountValue + FinalBalance.AmountCurrency;

            return view;
        }
        public override void OnResume()
        {
            base.OnResume();
            Task.Run(() =>
            {
                if (SelectedSim != null)
                    phoneNumber = SelectedSim.PhoneNumber;

                GetBalanceAsyncBeforeRefresh();
            });
        }
        private async Task GetBalanceAsyncBeforeRefresh()
        {
            try
            {
                var result = await BalanceLogic.Instance?.GetBalanceAsync(phoneNumber);
                ResponseGetBalance = result;
                balances = ResponseGetBalance?.List;
                RefreshUi(FinalBalance);
            }
            catch (Exception ex)
            {
            }
        }
        private void RefreshUi (BalanceElement balance)
        {
            Activity.RunOnUiThread(() =>
            {
                var calue = "";
                var currency = "";
                if (balance != null)
                {
                    calue = balance.AmountValue;
                    currency = balance.AmountCurrency;
                }
                if (tvCredit != null)
                {
                    tvCredit.Text = calue + " " + currency;
                }

                Action?.Invoke(ResponseGetBalance);
            });
        }

        public void RefreshData(UserSim userSim)
        {
            if (userSim != null && userSim.PhoneNumber != phoneNumber)
            {
                ResetCredit();
                phoneNumber = userSim.PhoneNumber;
            }

            GetBalanceAsyncBeforeRefresh();
        }
        private void ResetCredit()
        {
            Activity.RunOnUiThread(() =>
            {
                if (tvCredit != null)
                    tvCredit.Text = " - ";
            });
        }
        private string phoneNumber = "";

        #region Update from outside


        private static Action receiverAction;

        [BroadcastReceiver(Enabled = true, Exported = true)]
        [IntentFilter(new[] { "renlaria.content.intent.CHANGE_USER_SIM_SELECTED" })]
        private class SimCreditReceiver : BroadcastReceiver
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
                RefreshData(UserSimLogic.Instance.SelectedSim);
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
