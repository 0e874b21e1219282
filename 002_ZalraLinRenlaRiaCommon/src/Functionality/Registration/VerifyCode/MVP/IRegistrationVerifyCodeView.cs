/*
 * View contract for the registration verify-code screen.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode.MVP
{
    public interface IRegistrationVerifyCodeView : IGeneralView
    {
        /// <summary>
        /// Receives the OTP token and a registered email once the code is verified.
        /// </summary>
        void CodeVerified(string tokenOTP, string registeredEmail);

        void EnabledButtonVerifyCode(bool enabled);

        void UpdateToken(string token);

        void OpenAssistance();
    }
}
