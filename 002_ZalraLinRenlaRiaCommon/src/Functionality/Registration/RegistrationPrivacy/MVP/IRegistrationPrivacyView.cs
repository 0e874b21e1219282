/*
 * Registration privacy view contract built on IGeneralView. It opens the OTP view, toggles the
 * send button, and receives a registration type and a token.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public interface IRegistrationPrivacyView : IGeneralView
    {
        void OpenViewOtp();

        void EnableSendButton(bool enable);

        void SetRegistrationType(RegistrationTypeEnum registrationType);

        void UpdateToken(string token);
    }
}
