/*
 * View contract for the standard registration phone-number screen, built on IGeneralView. It
 * reacts to a successful verify-code request, toggles the send button and shows the privacy
 * document. It also receives the registration type, the token and the OAuth values.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP
{
    public interface IRegistrationSendPhoneNumberView : IGeneralView
    {
        void RegistrationGetVerifyCodeOK();

        void UpdateToken(string token);

        void EnableSendButton(bool enable);

        void ShowPrivacyDocument();

        void SetRegistrationType(RegistrationTypeEnum registrationType);

        void UpdateViewFor(RegistrationTypeEnum registrationType);

        /// <summary>
        /// The OAuth token and verifier are set through two separate calls.
        /// </summary>
        void SetOAuthToken(string OAuthToken);

        void SetOAuthVerifier(string OAuthVerifier);
    }
}
