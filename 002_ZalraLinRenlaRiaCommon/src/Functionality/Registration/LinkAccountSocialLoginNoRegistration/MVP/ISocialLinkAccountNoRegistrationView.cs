/*
 * General and navigation view that toggles its send button and receives an app token and a widget
 * token.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP
{
    public interface ISocialLinkAccountNoRegistrationView : IGeneralView, INavigateView
    {
        void EnableSendButton(bool enable);
        void SetTokenInApp(string tokenApp, string tokenWidget);
    }
}
