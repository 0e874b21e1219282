/*
 * Conditions view with separate show and hide loader calls, card saving, success or failure
 * dialogs and closing.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Recharge.PrivacyAndCondition.MVP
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
