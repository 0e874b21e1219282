/*
 * View contract whose only member navigates to the login view.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP
{
    public interface INotifySocialAlreadyRegisteredView
    {
        void GoToLoginView();
    }
}
