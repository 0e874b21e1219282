/*
 * Automatic recharge view: PayPal visibility, opening a payment URL tagged with its method, and a
 * completed dialog built from a card registration result and payment id.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Automatic.MVP
{
    public interface IAutomaticPaymentView : IProgressLoader
    {
        void SetPaypalVisibility(bool isPaypalVisible);
        void OpenWebView(string url, PaymentMethodEnum type);

        void OpenCompletedDialogFromWebViewCallback(GetCreditCardRegistrationResult.Response result, string paymentID);
    }
}
