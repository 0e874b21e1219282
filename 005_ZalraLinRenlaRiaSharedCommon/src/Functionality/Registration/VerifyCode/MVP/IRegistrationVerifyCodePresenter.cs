/*
 * Presenter contract for code entry and changes, resending, assistance, the social-icon flag and a
 * separate CallServiceForSendCode; every member returns void.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode.MVP
{
    public interface IRegistrationVerifyCodePresenter
    {
        void ActionButtonContinue(string verifyCode, string token);
        void ResendVerifyCode();
        void OnVerifyCodeValueChanged(string verifyCode);
        void OnViewReady();
        void ActionOpenAssistance();
        void SetIsFromLoginIconSocial(bool isFromLoginIconSocial);
        void CallServiceForSendCode();
    }
}
