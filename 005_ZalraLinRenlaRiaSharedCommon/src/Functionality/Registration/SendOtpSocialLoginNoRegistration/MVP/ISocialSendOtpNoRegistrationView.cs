/*
 * View contract that extends IGeneralView to show the associated-social or link-social views,
 * toggle send, open assistance and receive three social values as strings.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP
{
    public interface ISocialSendOtpNoRegistrationView : IGeneralView
    {
        void ShowSocialAssociated();
        void ShowViewToLinkSocial();
        void EnableSendButton(bool enable);
        void OpenAssistance();
        void UpdateSocialInfo(string facebook, string google, string twitter);
    }
}
