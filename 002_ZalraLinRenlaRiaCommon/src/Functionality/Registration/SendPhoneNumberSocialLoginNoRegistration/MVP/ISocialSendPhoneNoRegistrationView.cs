/*
 * View contract for the phone-number step of social login without registration, built on
 * IGeneralView.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP
{
    public interface ISocialSendPhoneNoRegistrationView : IGeneralView
    {
        void ShowViewSendOtp();

        void ShowStepTwoSendOtpRegistration();

        /// <summary>
        /// Enables the send button from a phone-number validity flag.
        /// </summary>
        void EnableSendButton(bool isValidPhoneNumber);

        void ShowPrivacyDocument();
    }
}
