/*
 * Presenter contract whose only member is the GoToLogin action.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP
{
    public interface INotifySocialAlreadyRegisteredPresenter
    {
        void GoToLogin();
    }
}
