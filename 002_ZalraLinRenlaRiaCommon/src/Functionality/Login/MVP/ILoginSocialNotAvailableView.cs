/*
 * Loader view that enables or disables its return-to-login and registration buttons independently.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Login.MVP
{
    public interface ILoginSocialNotAvailableView : IProgressLoader
    {
        void EnableButtonReturnToLogin(bool enabled);
        void EnableButtonGoToRegistration(bool enabled);
    }
}
