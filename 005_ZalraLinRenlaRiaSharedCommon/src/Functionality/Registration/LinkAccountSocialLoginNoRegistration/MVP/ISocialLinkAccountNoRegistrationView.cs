/*
 * View contract that extends IGeneralView with a link-account success callback and send button
 * toggling.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP
{
    public interface ISocialLinkAccountNoRegistrationView : IGeneralView
    {
        void LinkAccountOk();
        void EnableSendButton(bool enable);
    }
}
