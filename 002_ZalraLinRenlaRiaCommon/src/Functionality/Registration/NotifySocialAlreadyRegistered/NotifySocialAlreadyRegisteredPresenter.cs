/*
 * Routes a single user action to the view's login navigation.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.NotifySocialAlreadyRegistered.MVP;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.NotifySocialAlreadyRegistered
{
    public class NotifySocialAlreadyRegisteredPresenter : INotifySocialAlreadyRegisteredPresenter
    {
        private INotifySocialAlreadyRegisteredView view;

        public NotifySocialAlreadyRegisteredPresenter(INotifySocialAlreadyRegisteredView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Pure delegation; the presenter keeps no state besides the view.
        /// </summary>
        public void GoToLogin()
        {
            view.GoToLoginView();
        }
    }
}
