/*
 * Presenter contract whose awaitable continue action takes a token, an OTP token, an autologin
 * token and a social-icon flag.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationCompleted.MVP
{
    public interface IRegistrationCompletedPresenter
    {
        void OnViewReady();
        Task ActionButtonContinue(string token, string tokenOtp, string tokenAutologin, bool isFromSocialLoginIcon);
    }
}
