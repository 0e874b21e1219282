/*
 * Email step view that extends IGeneralView with email prefill, continue button state, social
 * completion, moving to the password step and autologin token updates.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.InsertEmail.MVP
{
    public interface IRegistrationSetEmailView : IGeneralView
    {
        void SetupEmail(string email);
        void EnableContinueButton(bool enabled);
        void RegistrationSocialCompleted();
        void ContinueToSetPassword();
        void UpdateTokenAutologin(string tokenAutologin);
    }
}
