/*
 * Navigation targets a view exposes: the dashboard and the login section.
 */
namespace ZalraLin.RenlaRia.Common.BaseInterfaces
{
    public interface INavigateView
    {
        void NavigateToDashboard();
        void NavigateToLoginSection();
    }
}
