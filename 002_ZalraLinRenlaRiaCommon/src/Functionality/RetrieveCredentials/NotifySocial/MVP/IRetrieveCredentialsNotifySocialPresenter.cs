/*
 * Presenter contract for the notify-social screen in credential retrieval: a view-ready hook and
 * assistance.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NotifySocial.MVP
{
    public interface IRetrieveCredentialsNotifySocialPresenter
    {
        void OnViewReady();

        void OpenAssistance();
    }
}
