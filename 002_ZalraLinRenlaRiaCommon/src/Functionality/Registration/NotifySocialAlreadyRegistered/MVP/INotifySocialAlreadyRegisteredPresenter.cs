/*
 * Presenter whose only action leads back to login.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP
{
    public interface INotifySocialAlreadyRegisteredPresenter
    {
        void GoToLogin();
    }
}
