/*
 * Holds the view passed at construction and, once the view reports ready, enables both its
 * return-to-login and go-to-registration buttons.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login
{
    using ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP;

    public class LoginSocialNotAvailablePresenter : ZalraLin.RenlaRia.Common.Functionality.Login.MVP.ILoginSocialNotAvailablePresenter
    {
        private ILoginSocialNotAvailableView view;

        public LoginSocialNotAvailablePresenter(ILoginSocialNotAvailableView view)
        {
            this.view = view;
        }


        /// <summary>
        /// Uses the stored view, so a null view from the constructor fails here.
        /// </summary>
        public void OnViewReady()
        {
            this.view.EnableButtonReturnToLogin(true);
            this.view.EnableButtonGoToRegistration(true);
        }
    }
}
