/*
 * View contract for loader control, saving the credit card, success or failure dialogs, and
 * closing.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP
{
    public interface IRechargeGeneralConditionView
    {
        void ShowLoader();
        void HideLoader();
        void GetAndSaveCreditCard();
        void ShowSucceessDialog();
        void ShowFailDialog();
        void CloseView();
    }
}
