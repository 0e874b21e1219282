/*
 * Presenter contract for the registration privacy step, including a boolean flag for the social
 * login icon path.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public interface IRegistrationPrivacyPresenter
    {
        void ActionButtonContinue();

        void OnViewReady();

        /// <summary>
        /// The flag records whether the flow started from a social login icon.
        /// </summary>
        void SetIsFromLoginIconSocial(bool isFromLoginIconSocial);
    }
}
