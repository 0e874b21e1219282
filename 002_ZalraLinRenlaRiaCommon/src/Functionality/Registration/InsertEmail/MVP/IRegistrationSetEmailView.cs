/*
 * Email step view: fill the email, toggle continue, then either complete social registration or
 * continue to password, and take an autologin token.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.InsertEmail.MVP
{
    public interface IRegistrationSetEmailView: IGeneralView
    {
        void SetupEmail(string email);
        void EnableContinueButton(bool enabled);
        void RegistrationSocialCompleted();
        void ContinueToSetPassword();

        void UpdateTokenAutologin(string tokenAutologin);
    }
}
