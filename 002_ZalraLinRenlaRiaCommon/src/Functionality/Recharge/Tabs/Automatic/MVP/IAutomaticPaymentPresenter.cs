/*
 * Automatic recharge presenter: card and PayPal entries take number, threshold and amount as
 * strings, plus a web view success callback carrying a string payment id. The delegate interface
 * only exposes a presenter instance.
 */
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Automatic.MVP
{
    public interface IAutomaticPaymentPresenter : IBasePresenter
    {
        Task PayWithCreditCard(string phoneNumber, string threshold, string amount);
        Task PayWithPaypal(string phoneNumber, string threshold, string amount);
        Task CallBackWebviewRechargeSuccess(string paymentId);
    }

    public interface IAutomaticPaymentPresenterDelegate
    {
        IAutomaticPaymentPresenter GetPresenter();
    }
}
