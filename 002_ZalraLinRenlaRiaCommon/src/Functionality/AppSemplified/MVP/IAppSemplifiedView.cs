/*
 * Lets a presenter tell the view to show an access-denied alert.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.AppSemplified.MVP
{
    public interface IAppSemplifiedView
    {
        void ShowAlertAccessDenied();
    }
}
