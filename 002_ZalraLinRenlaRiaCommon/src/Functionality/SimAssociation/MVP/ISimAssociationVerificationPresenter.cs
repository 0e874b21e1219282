/*
 * Presenter contract for SIM association verification. The ready, PIN submit and resend actions
 * are asynchronous; the link click is not.
 */
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP
{
    public interface ISimAssociationVerificationPresenter
    {
        Task OnReady();

        Task OnSubmitButtonClicked(string pin);

        void OnLinkDescriptionClicked();

        Task OnResendCodeClicked();
    }
}
