/*
 * View contract for the new-password screen. Besides the retrieval base view and IGeneralView, it
 * implements INavigateView.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP
{
    public interface IRetrieveCredentialsNewPasswordView :
        IRetrieveCredentialsBaseView,
        IGeneralView,
        INavigateView
    {
        void ResendCredentialsSetPasswordOK();

        void EnableSetPasswordButton(bool enabled);

        /// <summary>
        /// Receives a PasswordStrengthEnum level to display.
        /// </summary>
        void UpdatePasswordSecurityLevel(PasswordStrengthEnum passwordStrength);

        /// <summary>
        /// Receives an autologin token from the presenter.
        /// </summary>
        void UpdateTokenAutologin(string tokenAutologin);
    }
}
