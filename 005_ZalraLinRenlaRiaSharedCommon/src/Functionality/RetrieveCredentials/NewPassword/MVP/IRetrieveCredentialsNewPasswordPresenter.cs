/*
 * Declares the presenter for choosing a new password. It builds on the shared retrieve-credentials
 * presenter base. The view hands it each edit of the password and repeat fields and the
 * set-password click. It also returns registration-completed info typed from the registration
 * DTOs.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UserRegistrationCheckPwd;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP
{
    public interface IRetrieveCredentialsNewPasswordPresenter : IRetrieveCredentialsBasePresenter
    {
        void PasswordValueChanged(string password);
        void ActionButtonSetPassword();
        void RepeatPasswordValueChanged(string repeatedPAssword);
        RegistrationCompletedInfo GetRegistrationCompletedInfo();
    }
}
