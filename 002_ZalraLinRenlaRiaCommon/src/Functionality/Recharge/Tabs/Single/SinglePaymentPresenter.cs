/*
 * Drives the single (one-off) recharge tab. OnInit loads the saved credit cards, chooses between
 * an empty-card and an at-least-one-card view, and stores the response Token. PayWithCreditCard
 * and PayWithPaypal log the first analytics step, request a payment Url from RechargeLogic and
 * open it in a web view. CallbackCartaSi then reads the result for the returned payment id.
 * CallbackOnlineRecharge reuses the stored Token to start a recharge with a saved card. Every
 * action wraps its work in the progress loader, hiding it in finally.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.MVP;
using ZalraLin.RenlaRia.Common.Enumerators;
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single
{
    public class SinglePaymentPresenter : BasePresenter<IPaymentView>, IPaymentPresenter
    {

        /// <summary>
        /// Set only by OnInit and read by CallbackOnlineRecharge, so OnInit must finish first;
        /// otherwise the Token passed on is null.
        /// </summary>
        private String Token;

        public SinglePaymentPresenter(IPaymentView view) : base(view)
        {
        }

        async Task IPaymentPresenter.OnInit()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                // A lite login is the negation of CheckVisibleSection; it forces the empty-card
                // layout and its negation is passed to both views as the last argument.
                var isLiteLogin = !AppSemplifiedLogic.Instance.CheckVisibleSection;
                var isPaypalVisible = UserInfoLogic.Instance.IsPaypalAvailable;

                var response =
                    await RechargeAmountLogic.Instance.GetRechargeCreditCards();
                // Example: with two saved cards and a full login, ShowAtLeastOneCardView is used;
                // with the same two cards but a lite login, ShowEmptyCardView is used instead.
                if (response.ListaCarte == null || response.ListaCarte.Count() == 0 || isLiteLogin)
                {
                    cnl.ShowEmptyCardView(isPaypalVisible, !isLiteLogin);
                }
                else
                {
                    cnl.ShowAtLeastOneCardView(response.ListaCarte, isPaypalVisible, !isLiteLogin);
                }
                // Stored only after a view is shown; if GetRechargeCreditCards throws, Token keeps
                // its previous value.
                Token = response.Token;
            }
            catch (Exception e)
            {

            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IPaymentPresenter.PayWithCreditCard(String phoneNumber, String amount, Boolean flagSalvaCarta)
        {
            cnl.ShowProgressLoader(true);

            try
            {

                // The analytics step is logged before the request, so it is recorded even when
                // ExecOnlineRecharge fails.
                InterfacesResolver.Resolve<IAnalyticsHandler>().RicOnlineStep1();
                var response =
                    await RechargeLogic.Instance.ExecOnlineRecharge(phoneNumber, amount, flagSalvaCarta);
                cnl.OpenWebView(response.Url, PaymentMethodEnum.CreditCard);

            }
            catch (Exception e)
            {

            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IPaymentPresenter.PayWithPaypal(String phoneNumber, String amount, Boolean flagSalvaCarta)
        {
            cnl.ShowProgressLoader(true);

            try
            {
                InterfacesResolver.Resolve<IAnalyticsHandler>().RicOnlineStep1();
                var response =
                    await RechargeLogic.Instance.ExecPaypalOnlineRecharge(phoneNumber, amount, flagSalvaCarta);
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

        /// <summary>
        /// Pays with a saved card without a web view, so the result goes straight to the manual
        /// completion dialog.
        /// </summary>
        async Task IPaymentPresenter.CallbackOnlineRecharge(String amount, String phoneNumber, String contractId)
        {
            cnl.ShowProgressLoader(true);

            try

            {
                var response =
                    await RechargeAmountLogic.Instance.StartOnlineRechargeWithCreditCard(amount, phoneNumber, contractId, Token);
                cnl.OpenCompletedDialogManual(response);
            }
            catch (Exception e)
            {
                // A failure here reports a KO outcome to the in-app review manager; success is
                // reported by RechargeSuccessPresenter instead.
                InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.RECHARGE, InAppReviewResult.KO);
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task IPaymentPresenter.CallbackCartaSi(int paymentID)
        {
            cnl.ShowProgressLoader(true);

            try
            {
                // Step 2 pairs with the step 1 logged in the two Pay methods, marking the return
                // from the web view.
                InterfacesResolver.Resolve<IAnalyticsHandler>().RicOnlineStep2();
                var response =
                    await RechargeLogic.Instance.GetOnlineRechargeResult(paymentID);
                cnl.OpenCompletedDialogFromWebViewCallback(response, paymentID);
            }
            catch (Exception e)
            {
                InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.RECHARGE, InAppReviewResult.KO);
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        public override async Task OnReady()
        {
        }

        public override void OnFinish()
        {
        }
    }
}
