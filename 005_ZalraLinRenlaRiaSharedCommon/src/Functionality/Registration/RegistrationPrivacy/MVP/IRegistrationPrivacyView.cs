/*
 * Privacy step view that extends IGeneralView: it opens the OTP view, toggles the send button, and
 * receives the registration type and updated tokens.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public interface IRegistrationPrivacyView : IGeneralView
    {
        void OpenViewOtp();
        void EnableSendButton(bool enable);
        void SetRegistrationType(RegistrationType registrationType);
        void UpdateToken(string token);
    }
}
