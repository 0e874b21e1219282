/*
 * Presenter contract whose awaitable ActionButtonContinue takes phone number, token and password
 * directly, next to SetToken and password change notifications.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP
{
    public interface ISocialLinkAccountNoRegistrationPresenter
    {
        void OnViewReady();
        void SetToken(string token);
        Task ActionButtonContinue(string phoneNumber, string token, string password);
        void OnChangedPassword(string password);
    }
}
