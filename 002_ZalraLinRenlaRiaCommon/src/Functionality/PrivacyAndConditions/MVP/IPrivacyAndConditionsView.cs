/*
 * View for a stepped privacy and conditions flow: web view and popup, title and text updates,
 * checkbox and button texts, a third step with two checkboxes, and navigation to login, chat or
 * back.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.PrivacyAndConditions.MVP
{
    public interface IPrivacyAndConditionsView : IProgressLoader
    {
        void OpenWebView(string url);

        void ShowPopup(string bodyText);
        void UpdateView(string title, string bottomText);
        void GoToLogin();

        void UpdateCheckbox(bool checkState);
        void SetButtonText(string leftButtonText, string rightButtonText);

        /// <summary>
        /// The two third-step checkboxes are told apart by isLeftOne here, in
        /// UpdateThirdStepCheckbox and in the presenter's OnThirdStepCheckboxChecked.
        /// </summary>
        void SwitchToThirdStep(string title, string leftCheckboxText, string rightCheckboxText);
        void UpdateThirdStepCheckbox(bool isLeftOne, bool checkState);
        void GoToChat();
        void GoBack();
        void IsBackButtonToolbarToHide(bool isToHide);
    }
}
