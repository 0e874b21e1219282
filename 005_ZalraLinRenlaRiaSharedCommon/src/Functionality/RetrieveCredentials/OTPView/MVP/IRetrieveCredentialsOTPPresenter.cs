/*
 * Declares the OTP-step presenter on the shared base. It takes the continue action with the OTP
 * and a verify-code uid, resend and mail requests, OTP edits, and it returns LoginSocial data from
 * the send-OTP Response.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.OTPView.MVP
{
    public interface IRetrieveCredentialsOTPPresenter : IRetrieveCredentialsBasePresenter
    {
        void ActionButtonContinue(string OTP, string uidVerifyCode);
        void ResendOTP();
        void SendOTPOnMail();
        void OnOTPValueChanged(string otp);
        Response.LoginSocial RetrieveLoginSocial();
    }
}
