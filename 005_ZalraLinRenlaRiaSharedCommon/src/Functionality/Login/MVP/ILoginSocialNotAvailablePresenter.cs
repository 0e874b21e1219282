namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP
{
    public interface ILoginSocialNotAvailablePresenter
    {
        void OnViewReady();
    }
}
