/*
 * Abstracts the user alerts for API errors, information messages and upgrade requests.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
	public interface IAlertHandler
	{
		void ShowApiError(string message);
		void ShowApiError();
		void ShowApiInfo(string message);
		void ShowUpgradeRequest(string message);
	}
}
