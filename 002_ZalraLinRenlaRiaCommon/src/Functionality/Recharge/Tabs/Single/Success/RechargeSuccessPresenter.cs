/*
 * Backs the recharge result screen using the RechargeResultDto supplied at construction.
 * Navigation requests are forwarded to the view unchanged. OnReady refreshes the UI and reports
 * the outcome to the in-app review manager.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success
{
    public class RechargeSuccessPresenter : IRechargeSuccessPresenter
    {
        private IRechargeSuccessView view;
        private RechargeResultDto result;

        public RechargeSuccessPresenter(IRechargeSuccessView view, RechargeResultDto data) {
            this.view = view;
            result = data;
        }

        void IRechargeSuccessPresenter.GoToOfferDetail(AdvertisingPromotionElementDto obj)
        {
            view.GoToOfferDetail(obj);
        }

        void IRechargeSuccessPresenter.GoToAutomaticRecharge()
        {
            view.GoToRechargeAutomatic();
        }

        void IRechargeSuccessPresenter.OnReady()
        {
            view.RefreshUi();
            // A null result counts as a failure, so the review manager receives KO unless
            // successRicarica is true.
            if (result != null && result.successRicarica)
            {
                InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.RECHARGE, InAppReviewResult.OK);
            }
            else
            {
                InAppReviewManager.Instance.ShouldShowReview(InAppReviewCaller.RECHARGE, InAppReviewResult.KO);
            }

        }
    }
}
