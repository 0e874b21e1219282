/*
 * View contract to show or hide the loader, go home, or open the fast association dialog.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP
{
    public interface IRechargeSuccessView
    {
        void ShowLoader();
        void HideLoader();
        void GoToHome();
        void GoToCreateFastAssocDialog(string idToken);
    }
}
