/*
 * View contract that enables or disables the return-to-login and go-to-registration buttons
 * independently.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP
{
    public interface ILoginSocialNotAvailableView
    {
        void EnableButtonReturnToLogin(bool enabled);
        void EnableButtonGoToRegistration(bool enabled);
    }
}
