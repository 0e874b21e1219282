/*
 * Starts automatic recharge payments and handles their web view callback. PayWithCreditCard and
 * PayWithPaypal send the phone number, threshold and amount to RechargeLogic and pass the returned
 * Url to cnl.OpenWebView, tagged with the matching PaymentMethodEnum. When the web view reports
 * back, CallBackWebviewRechargeSuccess fetches the result for the payment id and hands it to cnl.
 * OnReady sets PayPal visibility from UserInfoLogic. Each async action shows the progress loader
 * first and hides it in finally, so the loader is cleared whether the call succeeds or throws.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Automatic.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Automatic
{
    public class AutomaticPaymentPresenter : BasePresenter<IAutomaticPaymentView>, IAutomaticPaymentPresenter
    {
        public AutomaticPaymentPresenter(IAutomaticPaymentView view) : base(view)
        {
        }


        /// <summary>
        /// threshold and amount stay strings here and are forwarded unchanged, so any parsing or
        /// validation happens in RechargeLogic.
        /// </summary>
        async Task IAutomaticPaymentPresenter.PayWithCreditCard(string phoneNumber, string threshold, string amount)
        {
            cnl.ShowProgressLoader(true);

            try
            {
                var response =
                    await RechargeLogic.Instance.ExecCreditCardAutomaticRecharge(phoneNumber, threshold, amount);
              // This line is only reached when the await completes without throwing, so a failed
              // request opens no web view.
              cnl.OpenWebView(response.Url,PaymentMethodEnum.CreditCard);

            }
            catch (Exception e)
            {

            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IAutomaticPaymentPresenter.PayWithPaypal(string phoneNumber, string threshold, string amount)
        {
            cnl.ShowProgressLoader(true);

            try
            {
                var response =
                    await RechargeLogic.Instance.ExecPaypalAutomaticRecharge(phoneNumber, threshold, amount);
                cnl.OpenWebView(response.Url, PaymentMethodEnum.Paypal);

            }
            catch (Exception e)
            {

            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IAutomaticPaymentPresenter.CallBackWebviewRechargeSuccess(string paymentId)
        {
            cnl.ShowProgressLoader(true);

            try
            {
                // A null, empty or whitespace-only paymentId skips the lookup entirely, and the
                // dialog never opens; only the loader toggles on and off.
                if (!String.IsNullOrWhiteSpace(paymentId))
                {
                    var response =
                        await RechargeLogic.Instance.GetAutomaticRechargeResult(paymentId);
                    cnl.OpenCompletedDialogFromWebViewCallback(response, paymentId);
                }
            }
            catch (Exception e)
            {

            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        public override async Task OnReady()
        {
            try
            {
                // The flag is read once per OnReady call, so the PayPal option reflects
                // availability at that moment only.
                Boolean isPaypalVisible = UserInfoLogic.Instance.IsPaypalAvailable;
                cnl.SetPaypalVisibility(isPaypalVisible);
            } catch (Exception e) {

            }
        }

        public override void OnFinish()
        {
        }
    }
}
