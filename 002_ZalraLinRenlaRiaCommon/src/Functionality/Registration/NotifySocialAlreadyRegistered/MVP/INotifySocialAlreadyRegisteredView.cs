/*
 * View whose only action opens the login view.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP
{
    public interface INotifySocialAlreadyRegisteredView
    {
        void GoToLoginView();
    }
}
