/*
 * Single recharge view: payment web view, completed dialogs for the manual and web-view paths, and
 * either an empty or a card-list layout.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.MVP
{
    public interface IPaymentView : IProgressLoader
    {
        void OpenWebView(string url, PaymentMethodEnum paymentMethodEnum);
        /// <summary>
        /// The manual path gets the DoOnlineRechargeWithCreditCard response; the web-view path
        /// below gets GetOnlineRechargeInfo's response and the int payment id.
        /// </summary>
        void OpenCompletedDialogManual(DoOnlineRechargeWithCreditCard.Response result);
        void OpenCompletedDialogFromWebViewCallback(GetOnlineRechargeInfo.Response result, int paymentID);
        /// <summary>
        /// Both layouts take PayPal availability and whether the save-card box can be checked; only
        /// the card-list layout also takes the cards.
        /// </summary>
        void ShowEmptyCardView(bool isPaypalAvailable, bool isSaveCardCheckable);
        void ShowAtLeastOneCardView(IEnumerable<RechargeCardDto> listaCarte, bool isPaypalAvailable, bool isSaveCardCheckable);
    }
}
