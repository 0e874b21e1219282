/*
 * Declares the view that the new-password presenter drives. It adds the shared base view and the
 * general view, plus callbacks for success, the set-password button state, the PasswordStrength
 * level and an autologin token.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP
{
    public interface IRetrieveCredentialsNewPasswordView : IRetrieveCredentialsBaseView, IGeneralView
    {
        void ResendCredentialsSetPasswordOK();
        void EnableSetPasswordButton(bool enabled);
        void UpdatePasswordSecurityLevel(PasswordStrength passwordStrength);
        void UpdateTokenAutologin(string tokenAutologin);
    }
}
