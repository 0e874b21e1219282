/*
 * Success screen view: UI refresh and navigation to home, automatic recharge, or an offer detail
 * item, matching the presenter's actions.
 */
using System;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success.MVP
{
    public interface IRechargeSuccessView
    {
        void RefreshUi();

        void GoToHome();

        void GoToRechargeAutomatic();

        void GoToOfferDetail(AdvertisingPromotionElementDto item);
    }
}
