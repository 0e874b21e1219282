/*
 * Single recharge presenter: card and PayPal payments with a save-card flag, callbacks for online
 * recharge and CartaSi, and an awaitable init. CallbackCartaSi takes an int id, while the
 * automatic presenter's callback takes a string.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Single.MVP
{
    public interface IPaymentPresenter : IBasePresenter
    {
        Task PayWithCreditCard(string phoneNumber, string amount, bool flagSalvaCarta);
        Task PayWithPaypal(string phoneNumber, string amount, bool flagSalvaCarta);
        Task CallbackOnlineRecharge(string amount, string phoneNumber, string contractId);
        Task CallbackCartaSi(int paymentID);
        Task OnInit();
    }
}
