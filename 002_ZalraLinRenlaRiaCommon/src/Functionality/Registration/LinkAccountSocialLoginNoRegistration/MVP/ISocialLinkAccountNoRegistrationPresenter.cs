/*
 * Login-type presenter for linking a social account: SetToken takes the tokens, a password change
 * handler follows, and the awaitable continue action takes number and password.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP
{
    public interface ISocialLinkAccountNoRegistrationPresenter : IBaseLoginPresenter
    {
        /// <summary>
        /// All five parameters are strings, so passing two in swapped order still compiles; keep
        /// callers in this order.
        /// </summary>
        void SetToken(string token, string socialType, string socialToken, string tokenVerifier, string fbToken);
        Task ActionButtonContinue(string phoneNumber, string password);
        void OnChangedPassword(string password);
    }
}
