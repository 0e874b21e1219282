/*
 * Collects the three choices an automatic top-up needs into fields, each set by a selector dialog,
 * and hands them to an AutomaticPaymentPresenter when a pay button is pressed. Choosing a
 * threshold clears any chosen amount, because the amount list is fetched for one threshold. The
 * payment page opens as a web view started for a result. Its payment id returns through
 * OnActivityResult to the presenter, and OpenCompletedDialogFromWebViewCallback then shows the
 * outcome.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.Amounts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Automatic;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Automatic.MVP;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Automatic
{
    /// <summary>Sets up an automatic top-up: the SIM, the threshold, the amount, then the card on the payment page (AutomaticPaymentPresenter).</summary>
    [Activity(Exported = false)]
    public class RechargeAutomaticConfigurationActivity : BaseUserActivity, IAutomaticPaymentView
    {
        IAutomaticPaymentPresenter presenter;
        UserSim sim;
        /// <summary>
        /// Holds the Value of the chosen threshold entry, not its displayed label; null means no
        /// threshold has been chosen yet.
        /// </summary>
        string threshold;
        RechargeAmount amount;
        Button btnSim, btnThreshold, btnAmount, btnPaypal;
        TextView tvResult;

        protected override string ToolbarTitle => GetString(Resource.String.automatic_title);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_recharge_automatic_configuration);
            InitToolbarComponents();
            btnSim = FindViewById<Button>(Resource.Id.rechargeAutomaticConfiguration_btn_sim);
            btnThreshold = FindViewById<Button>(Resource.Id.rechargeAutomaticConfiguration_btn_threshold);
            btnAmount = FindViewById<Button>(Resource.Id.rechargeAutomaticConfiguration_btn_amount);
            btnPaypal = FindViewById<Button>(Resource.Id.rechargeAutomaticConfiguration_btn_paypal);
            tvResult = FindViewById<TextView>(Resource.Id.rechargeAutomaticConfiguration_tv_result);
            // Preselects the first SIM that has no automatic top-up yet. With none, sim stays null
            // and the button shows the select prompt.
            SetSim(RechargeAutomaticConfigLogic.Instance.GetUserSimsWitoutAutomaticRecharge().FirstOrDefault());

            // The SIM list is fetched again on every click and passed with the current sim. The
            // choice comes back through SetSim.
            btnSim.Click += (sender, e) => SimFastSelectorDialog.NewInstance(this, Resource.String.recharge_select_sim, sim,
                RechargeAutomaticConfigLogic.Instance.GetUserSimsWitoutAutomaticRecharge(), SetSim).Show(SupportFragmentManager, SimFastSelectorDialog.DialogTag);
            btnThreshold.Click += async (sender, e) =>
            {
                var thresholds = await RechargeAmountLogic.Instance.GetAsync(RechargeTypeEnum.Automatic, sim?.PhoneNumber);
                // Options are shown as value followed by currency, and the chosen label is matched
                // back to its entry by rebuilding the same string; duplicate labels resolve to the
                // first entry. Example: value 5 with currency € shows as "5€", and picking it
                // stores that entry's Value.
                ThresholdSelectorDialog.NewInstance(this, thresholds.Select(t => t.AmountValue + t.AmountCurrency).ToArray(), Resource.String.recharge_select_threshold, selected =>
                {
                    threshold = thresholds.First(t => t.AmountValue + t.AmountCurrency == selected).Value;
                    btnThreshold.Text = selected;
                    // Clearing amount here keeps an amount from an earlier threshold from being
                    // paid with the new one.
                    amount = null;
                    btnAmount.SetText(Resource.String.recharge_select_amount);
                }).Show(SupportFragmentManager, ThresholdSelectorDialog.DialogTag);
            };
            btnAmount.Click += async (sender, e) =>
            {
                // Without a threshold, a toast asks for one and no amounts are fetched.
                if (threshold == null)
                {
                    ToastHandler.ShowToast(Resource.String.recharge_error_select_threshold, ToastLength.Short);
                    return;
                }
                // With no SIM chosen, a null phone number is passed to the fetch.
                var amounts = await RechargeAmountLogic.Instance.GetAsync(RechargeTypeEnum.Automatic, sim?.PhoneNumber, threshold);
                RechargeAmountFastSelectorDialog.NewInstance(this, amounts, Resource.String.recharge_select_amount, selected =>
                {
                    amount = selected;
                    btnAmount.Text = selected.AmountValue + selected.AmountCurrency;
                }).Show(SupportFragmentManager, RechargeAmountFastSelectorDialog.DialogTag);
            };
            FindViewById<Button>(Resource.Id.rechargeAutomaticConfiguration_btn_card).Click += (sender, e) => Pay(false);
            btnPaypal.Click += (sender, e) => Pay(true);
            // The presenter is created after every view is found and every handler is wired, then
            // readied.
            presenter = new AutomaticPaymentPresenter(this);
            presenter.OnReady();
        }

        void SetSim(UserSim selected)
        {
            sim = selected;
            btnSim.Text = sim?.NickName ?? GetString(Resource.String.recharge_select_sim);
        }

        void Pay(bool paypal)
        {
            // All three choices are required; if one is missing, a toast is shown and no payment
            // starts. Card and PayPal share this check and pass the same phone number, threshold
            // value and amount value.
            if (sim == null || threshold == null || amount == null)
            {
                ToastHandler.ShowToast(Resource.String.recharge_error_automatic_incomplete, ToastLength.Short);
                return;
            }
            if (paypal)
                presenter.PayWithPaypal(sim.PhoneNumber, threshold, amount.Value);
            else
                presenter.PayWithCreditCard(sim.PhoneNumber, threshold, amount.Value);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Only an OK result from the payment web view reaches the presenter. The payment id
            // extra is null when no data came back.
            if (requestCode == RQS_WEBVIEW_CALLBACK && resultCode == Result.Ok)
                presenter.CallBackWebviewRechargeSuccess(data?.GetStringExtra(RechargeWebviewRegisterActivity.EXTRA_KEY_PAYMENT_ID));
        }

        public void ShowProgressLoader(bool isVisible, bool isBackgroundWhite = false)
        {
            // isBackgroundWhite is not used; the loader is shown or hidden under this activity's
            // tag.
            Utility.ShowLoader(isVisible, this, "", "RechargeAutomaticConfigurationActivity");
        }

        public void SetPaypalVisibility(bool isPaypalVisible)
        {
            btnPaypal.Visibility = isPaypalVisible ? ViewStates.Visible : ViewStates.Gone;
        }

        public void OpenWebView(string url, PaymentMethodEnum type)
        {
            StartActivityForResult(RechargeWebviewRegisterActivity.CreateIntentForSection(this, url, type), RQS_WEBVIEW_CALLBACK);
        }

        public void OpenCompletedDialogFromWebViewCallback(GetCreditCardRegistrationResult.Response result, string paymentID)
        {
            // RunOnUiThread puts the view changes on the UI thread whichever thread calls this.
            // The message depends only on PaymentSuccessfullCompleted, and paymentID is not used.
            RunOnUiThread(() =>
            {
                tvResult.SetText(result.PaymentSuccessfullCompleted ? Resource.String.recharge_automatic_activated : Resource.String.recharge_automatic_not_activated);
                tvResult.Visibility = ViewStates.Visible;
            });
        }
    }
}
