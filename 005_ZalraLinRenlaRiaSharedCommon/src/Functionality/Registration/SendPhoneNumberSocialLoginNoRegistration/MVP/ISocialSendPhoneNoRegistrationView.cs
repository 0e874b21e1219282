/*
 * View contract that extends IGeneralView to open OTP sending, show step two, show the privacy
 * document, and enable send according to phone number validity.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP
{
    public interface ISocialSendPhoneNoRegistrationView : IGeneralView
    {
        void ShowViewSendOtp();
        void ShowStepTwoSendOtpRegistration();
        void EnableSendButton(bool isValidPhoneNumber);
        void ShowPrivacyDocument();
    }
}
