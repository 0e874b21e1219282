/*
 * Shared presenter contract for credential-retrieval screens: an assistance action and a
 * view-ready hook.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP
{
    public interface IRetrieveCredentialsBasePresenter
    {
        void ActionOpenAssistance();

        void OnViewReady();
    }
}
