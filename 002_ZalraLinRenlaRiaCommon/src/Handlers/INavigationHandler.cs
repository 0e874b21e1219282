/*
 * Navigation contract with two destinations: login and splash.
 */
namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface INavigationHandler
    {
        void GoToLogin();
        void GoToSplash();
    }
}
