/*
 * Contract for an activity that holds a CreditCardInfo, set and read through two methods.
 */
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities.Interfaces
{
    public interface ITopUpConfigurationActivity
    {
        void SetCreditCard(CreditCardInfo creditCard);
        CreditCardInfo GetCreditCard();
    }
}
