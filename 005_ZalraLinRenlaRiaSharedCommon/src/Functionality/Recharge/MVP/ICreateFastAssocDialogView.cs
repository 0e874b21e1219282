/*
 * Dialog view contract to close, show or hide its loader, and open the privacy controller with a
 * description, payment id and token.
 */
using System;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP
{
    public interface ICreateFastAssocDialogView
    {
        void CloseView();
        void GoToPrivacyController(string description, Int32 paymentId, string token);
        void ShowLoader();
        void HideLoader();
    }
}
