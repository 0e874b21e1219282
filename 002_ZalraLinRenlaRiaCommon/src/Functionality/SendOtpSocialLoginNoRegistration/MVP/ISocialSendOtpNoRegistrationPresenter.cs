/*
 * Presenter contract for the OTP step of social login without registration.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.SendOtpSocialLoginNoRegistration.MVP
{
    public interface ISocialSendOtpNoRegistrationPresenter
    {
        void OnViewReady();

        void SetToken(string token);

        Task ResendToken(string phoneNumber);

        /// <summary>
        /// Continue needs both the phone number and the OTP, while resending needs only the number.
        /// </summary>
        Task ActionButtonContinue(string phoneNumber, string otp);

        void OnChangedOtp(string otp);

        void ActionOpenAssistance();
    }
}
