/*
 * View contract for SIM association verification, built on IProgressLoader. It is initialized with
 * a description and can advance, open a URL and handle a resend.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;

namespace ZalraLin.RenlaRia.Common.Functionality.SimAssociation.MVP
{
    public interface ISimAssociationVerificationView : IProgressLoader
    {
        void Init(string description);

        void GoToNextPage();

        void OpenBrowser(string url);

        void HandleResendCodeClicked();
    }
}
