/*
 * Shows the notify-social screen of credential recovery. When the view is ready, it enables the
 * return-to-login button and passes the LoginSocial value given at construction to the view;
 * assistance requests are forwarded to the view. It keeps no other state and makes no server
 * calls.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP.Response;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NotifySocial.MVP;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NotifySocial
{
    public class RetrieveCredentialsNotifySocialPresenter : IRetrieveCredentialsNotifySocialPresenter
    {
        IRetrieveCredentialsNotifySocialView view;
       
        LoginSocial loginSocial = null;

        public RetrieveCredentialsNotifySocialPresenter(IRetrieveCredentialsNotifySocialView view, LoginSocial loginSocial)
        {
            this.view = view;
            // Stored as passed, null included, and handed unchanged to UpdateSocialInfo in
            // OnViewReady.
            this.loginSocial = loginSocial;          
        }


        public void OnViewReady()
        {
            view.EnableButtonReturnToLogin(true);
            view.UpdateSocialInfo(loginSocial);
        }


        public void OpenAssistance()
        {
            view.OpenAssistance();
        }
    }


}
