/*
 * Lets shared code send the user to the login screen.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
	public interface INavigationHandler
	{
		void GoToLogin();
	}
}
