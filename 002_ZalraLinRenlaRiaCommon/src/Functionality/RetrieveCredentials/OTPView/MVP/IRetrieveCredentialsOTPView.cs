/*
 * View contract for the credential-retrieval OTP screen.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP
{
    public interface IRetrieveCredentialsOTPView : IRetrieveCredentialsBaseView, IGeneralView
    {
        void OTPVerified();

        void EnabledButtonSendOTP(bool enabled);

        /// <summary>
        /// Receives a UID verify code from the presenter.
        /// </summary>
        void UpdateUIDVerifyCode(string UIDVerifyCode);

        /// <summary>
        /// Notifies the view about a social login account.
        /// </summary>
        void NotifyLoginSocial();
    }
}
