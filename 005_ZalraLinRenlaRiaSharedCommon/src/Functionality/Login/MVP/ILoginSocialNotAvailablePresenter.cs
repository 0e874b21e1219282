/*
 * Presenter contract with OnViewReady, placed in the Common namespace without the Shared segment.
 */
namespace ZalraLin.RenlaRia.Common.Functionality.Login.MVP
{
    public interface ILoginSocialNotAvailablePresenter
    {
        void OnViewReady();
    }
}
