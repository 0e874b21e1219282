/*
 * Success screen presenter: a ready step, a move to automatic recharge, and opening an advertised
 * offer's detail.
 */
using System;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.Success.MVP
{
    public interface IRechargeSuccessPresenter
    {
        void OnReady();

        void GoToAutomaticRecharge();

        void GoToOfferDetail(AdvertisingPromotionElementDto obj);
    }
}
