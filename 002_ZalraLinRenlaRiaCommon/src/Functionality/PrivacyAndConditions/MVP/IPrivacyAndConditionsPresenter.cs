/*
 * Presenter for the privacy flow; unlike IBasePresenter, its OnReady is synchronous, and checkbox
 * events carry the new state.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions.MVP
{
    public interface IPrivacyAndConditionsPresenter
    {
        void OnReady();
        void OnCancelButtonClicked();
        void OnAcceptButtonClicked(bool isChecked);
        void OnChecked(bool isChecked);
        void OnThirdStepCheckboxChecked(bool isLeftOne, bool isChecked);
    }
}
