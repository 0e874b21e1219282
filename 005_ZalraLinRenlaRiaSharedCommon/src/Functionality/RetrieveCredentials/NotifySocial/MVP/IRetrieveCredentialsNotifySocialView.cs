/*
 * Declares the social-login notice view, which shows the LoginSocial data nested in the send-OTP
 * Response, toggles the return-to-login button and opens assistance.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NotifySocial.MVP
{
    public interface IRetrieveCredentialsNotifySocialView
    {
        void EnableButtonReturnToLogin(bool enabled);

        void UpdateSocialInfo(Response.LoginSocial loginSocial);
        void OpenAssistance();
    }
}
