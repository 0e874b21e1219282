/*
 * Presenter contract with an awaitable continue action, a view-ready notification and a setter for
 * the from-social-login-icon flag.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public interface IRegistrationPrivacyPresenter
    {
        Task ActionButtonContinue();
        void OnViewReady();
        void SetIsFromLoginIconSocial(bool isFromLoginIconSocial);
    }
}
