/*
 * Navigation view that also toggles its return-to-login button and has its own loader method.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted.MVP
{
    public interface IRegistrationCompletedView : INavigateView
    {
        void EnableButtonReturnToLogin(bool enable);
        void UpdateLoader(bool isShow);
    }
}
