/*
 * Base presenter for credential retrieval: opening assistance and the view-ready notification.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP
{
    public interface IRetrieveCredentialsBasePresenter
    {
        void ActionOpenAssistance();
        void OnViewReady();
    }
}
