using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.Amounts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Others.CreditCard;
using ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single.Payment.Dialog;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.MVP;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.App.Recharge.Tabs.Single
{
    /// <summary>Single top-up: the number, the amount, then the saved card or the payment page (SinglePaymentPresenter).</summary>
    public class RechargeSingleFragment : BaseRenlaRiaFragment, IPaymentView
    {
        public bool isCallbackFromPhoneBook;

        MainActivity mActivity;
        IPaymentPresenter presenter;
        RechargeNumberSelectorFragment numberSelector;
        RechargeAmount selectedAmount;
        CreditCardsPagerAdapter cardsAdapter;
        ViewPager vpCards;
        Button btnAmount, btnPaySaved, btnPayCard, btnPaypal;
        CheckBox cbSaveCard;

        public static RechargeSingleFragment NewInstance(MainActivity activity)
        {
            return new RechargeSingleFragment { mActivity = activity };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_recharge_single, container, false);
            btnAmount = view.FindViewById<Button>(Resource.Id.rechargeSingle_btn_amount);
            btnPaySaved = view.FindViewById<Button>(Resource.Id.rechargeSingle_btn_pay_saved);
            btnPayCard = view.FindViewById<Button>(Resource.Id.rechargeSingle_btn_pay_card);
            btnPaypal = view.FindViewById<Button>(Resource.Id.rechargeSingle_btn_paypal);
            vpCards = view.FindViewById<ViewPager>(Resource.Id.rechargeSingle_vp_cards);
            cbSaveCard = view.FindViewById<CheckBox>(Resource.Id.rechargeSingle_cb_save_card);

            btnAmount.Click += async (sender, e) =>
            {
                if (!numberSelector.TryGetPhoneNumber(out var phoneNumber))
                    return;
                var amounts = await RechargeAmountLogic.Instance.GetAsync(RechargeTypeEnum.Online, phoneNumber);
                RechargeAmountFastSelectorDialog.NewInstance(Activity, amounts, Resource.String.recharge_select_amount, amount =>
                {
                    selectedAmount = amount;
                    btnAmount.Text = $"{amount.AmountValue}{amount.AmountCurrency}";
                }).Show(ChildFragmentManager, RechargeAmountFastSelectorDialog.DialogTag);
            };
            btnPaySaved.Click += (sender, e) => Pay(false, cardsAdapter.GetCurrentCard(vpCards.CurrentItem));
            btnPayCard.Click += (sender, e) => Pay(false);
            btnPaypal.Click += (sender, e) => Pay(true);
            presenter = new SinglePaymentPresenter(this);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            numberSelector = RechargeNumberSelectorFragment.NewInstance(UserSimLogic.Instance.SelectedSim, this);
            ChildFragmentManager.BeginTransaction().Replace(Resource.Id.rechargeSingle_fl_number_selector, numberSelector).Commit();
            presenter.OnInit();
        }

        void Pay(bool paypal, RechargeCardDto savedCard = null)
        {
            if (!numberSelector.TryGetPhoneNumber(out var phoneNumber))
                return;
            if (selectedAmount == null)
            {
                ToastHandler.ShowToast(Resource.String.recharge_error_select_amount, ToastLength.Short);
                return;
            }
            var amount = selectedAmount.Value;
            ConfirmationDialog dialog = null;
            dialog = RechargePaymentConfirmationDialog.Create(mActivity ?? (MainActivity)Activity, () =>
            {
                dialog.Dismiss();
                if (paypal)
                    presenter.PayWithPaypal(phoneNumber, amount, cbSaveCard.Checked);
                else if (savedCard != null)
                    presenter.CallbackOnlineRecharge(amount, phoneNumber, savedCard.ContractId);
                else
                    presenter.PayWithCreditCard(phoneNumber, amount, cbSaveCard.Checked);
            }, phoneNumber, selectedAmount.AmountValue);
            dialog.Show(ChildFragmentManager, RechargePaymentConfirmationDialog.DialogTag);
        }

        public void DeleteLastClickedAmount()
        {
            selectedAmount = null;
            btnAmount.SetText(Resource.String.recharge_select_amount);
        }

        public void SetIsPhoneNumberInserted(bool flag)
        {
            btnAmount.Enabled = flag;
        }

        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == BaseRenlaRiaActivity.RQS_WEBVIEW_CALLBACK && resultCode == Result.Ok
                && int.TryParse(data?.GetStringExtra(RechargeWebviewRegisterActivity.EXTRA_KEY_PAYMENT_ID), out var paymentId))
                presenter.CallbackCartaSi(paymentId);
        }

        #region IPaymentView

        public void ShowProgressLoader(bool isVisible, bool isBackgroundWhite = false)
        {
            Utility.ShowLoader(isVisible, Activity, "", "RechargeSingleFragment");
        }

        public void OpenWebView(string url, PaymentMethodEnum paymentMethodEnum)
        {
            StartActivityForResult(RechargeWebviewRegisterActivity.CreateIntentForSection(Activity, url, paymentMethodEnum), BaseRenlaRiaActivity.RQS_WEBVIEW_CALLBACK);
        }

        public void OpenCompletedDialogManual(DoOnlineRechargeWithCreditCard.Response result)
        {
            ShowCompleted(result, -1);
        }

        public void OpenCompletedDialogFromWebViewCallback(GetOnlineRechargeInfo.Response result, int paymentID)
        {
            ShowCompleted(result, paymentID);
        }

        void ShowCompleted(RechargeResultDto result, int paymentId)
        {
            Activity?.RunOnUiThread(() => RechargeCompletedDialog.NewInstance((BaseRenlaRiaActivity)Activity, result, RechargeTypeEnum.Online, paymentId)
                .Show(Activity.SupportFragmentManager, RechargeCompletedDialog.DialogTag));
        }

        public void ShowEmptyCardView(bool isPaypalAvailable, bool isSaveCardCheckable)
        {
            ShowCards(null, isPaypalAvailable, isSaveCardCheckable);
        }

        public void ShowAtLeastOneCardView(IEnumerable<RechargeCardDto> listaCarte, bool isPaypalAvailable, bool isSaveCardCheckable)
        {
            ShowCards(listaCarte.ToList(), isPaypalAvailable, isSaveCardCheckable);
        }

        void ShowCards(List<RechargeCardDto> cards, bool isPaypalAvailable, bool isSaveCardCheckable)
        {
            Activity?.RunOnUiThread(() =>
            {
                if (cards != null)
                    vpCards.Adapter = cardsAdapter = new CreditCardsPagerAdapter(ChildFragmentManager, cards);
                vpCards.Visibility = btnPaySaved.Visibility = cards != null ? ViewStates.Visible : ViewStates.Gone;
                cbSaveCard.Visibility = isSaveCardCheckable ? ViewStates.Visible : ViewStates.Gone;
                btnPaypal.Visibility = isPaypalAvailable ? ViewStates.Visible : ViewStates.Gone;
            });
        }

        #endregion
    }
}
