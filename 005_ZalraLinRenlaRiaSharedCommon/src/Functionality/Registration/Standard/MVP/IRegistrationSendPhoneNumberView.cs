/*
 * View contract that extends IGeneralView to receive verify-code success, token updates, send
 * button state, the privacy document request, the registration type and per-type layout changes,
 * plus the OAuth token and verifier as separate setters.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP
{
    public interface IRegistrationSendPhoneNumberView : IGeneralView
    {
        void RegistrationGetVerifyCodeOK();
        void UpdateToken(string token);
        void EnableSendButton(bool enable);
        void ShowPrivacyDocument();
        void SetRegistrationType(RegistrationType registrationType);
        void UpdateViewFor(RegistrationType registrationType);
        void SetOAuthToken(string OAuthToken);
        void SetOAuthVerifier(string OAuthVerifier);
    }
}
