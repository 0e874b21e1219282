/*
 * Presenter contract for the credential-retrieval OTP screen, built on the shared base presenter.
 */
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP
{
    public interface IRetrieveCredentialsOTPPresenter : IRetrieveCredentialsBasePresenter
    {
        /// <summary>
        /// Continue passes the entered OTP together with the UID verify code.
        /// </summary>
        void ActionButtonContinue(string OTP, string uidVerifyCode);

        void ResendOTP();

        void SendOTPOnMail();
        
        void OnOTPValueChanged(string otp);

        /// <summary>
        /// Exposes social login details as the same LoginSocial type the notify-social view
        /// accepts.
        /// </summary>
        Response.LoginSocial RetrieveLoginSocial();
    }
}
