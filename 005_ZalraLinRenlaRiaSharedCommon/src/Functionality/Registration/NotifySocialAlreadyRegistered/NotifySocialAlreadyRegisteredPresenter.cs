/*
 * Presenter for the notice that a social account is already registered. Its one action, GoToLogin,
 * passes the request straight to the view's login navigation.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.NotifySocialAlreadyRegistered
{
    using Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP;

    public class NotifySocialAlreadyRegisteredPresenter : INotifySocialAlreadyRegisteredPresenter
    {
        private INotifySocialAlreadyRegisteredView view;

        public NotifySocialAlreadyRegisteredPresenter(INotifySocialAlreadyRegisteredView view)
        {
            this.view = view;
        }

        public void GoToLogin()
        {
            this.view.GoToLoginView();
        }
    }
}
