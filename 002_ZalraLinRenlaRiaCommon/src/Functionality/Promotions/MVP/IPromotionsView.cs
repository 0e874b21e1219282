/*
 * Promotions view with its own one-argument loader method, not IProgressLoader, a post-activation
 * hook, a page update from available promotions, and error text.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;

namespace ZalraLin.RenlaRia.Common.Functionality.Promotions.MVP
{
    public interface IPromotionsView
    {
        void ShowProgressLoader(bool isVisible);
      
        void AfterActivationActions();

        void UpdatePage(GetAvailablePromotions.Response response);
        void ShowError(string message);
    }
}
