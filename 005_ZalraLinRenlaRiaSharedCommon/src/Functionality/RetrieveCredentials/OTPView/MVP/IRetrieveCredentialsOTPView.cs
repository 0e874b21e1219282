/*
 * Declares the OTP view, which combines the base and general views with callbacks for a verified
 * OTP, the send button's state, the verify-code uid and a social-login notice.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.OTPView.MVP
{
    public interface IRetrieveCredentialsOTPView: IRetrieveCredentialsBaseView, IGeneralView
    {
        void OTPVerified();
        void EnabledButtonSendOTP(bool enabled);
        void UpdateUIDVerifyCode(string UIDVerifyCode);
        void NotifyLoginSocial();
    }
}
