/*
 * Holds the view and a LoginSocial value given at construction. Once the view reports ready, it
 * enables the return-to-login button and hands that value to the view for display. Opening
 * assistance is forwarded straight to the view.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NotifySocial.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP.Response;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NotifySocial
{
    public class RetrieveCredentialsNotifySocialPresenter : IRetrieveCredentialsNotifySocialPresenter
    {
        IRetrieveCredentialsNotifySocialView _view;
        LoginSocial _loginSocial;

        public RetrieveCredentialsNotifySocialPresenter(IRetrieveCredentialsNotifySocialView view, LoginSocial loginSocial)
        {
            _view = view;
            _loginSocial = loginSocial;
        }

        public void OnViewReady()
        {
            _view.EnableButtonReturnToLogin(true);
            _view.UpdateSocialInfo(_loginSocial);
        }

        public void OpenAssistance()
        {
            _view.OpenAssistance();
        }
    }
}
