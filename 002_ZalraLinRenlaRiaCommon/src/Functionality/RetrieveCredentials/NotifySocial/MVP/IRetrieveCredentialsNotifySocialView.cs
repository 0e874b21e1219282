/*
 * View contract for the notify-social screen. Unlike the other views here, it extends no base
 * interface.
 */
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NotifySocial.MVP
{
    public interface IRetrieveCredentialsNotifySocialView
    {
        void EnableButtonReturnToLogin(bool enabled);

        /// <summary>
        /// Social login details use the nested LoginSocial type of the send-OTP Response.
        /// </summary>
        void UpdateSocialInfo(Response.LoginSocial loginSocial);

        void OpenAssistance();
    }
}
