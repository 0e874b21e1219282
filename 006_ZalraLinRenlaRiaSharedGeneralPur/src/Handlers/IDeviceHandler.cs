/*
 * Abstracts device and app details such as identifier, folder path, platform, versions and model,
 * plus clearing app data.
 */
namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers
{
	public interface IDeviceHandler
	{
		string GetUniqueIdentifier();
		string GetPersonalFolderPath();
		string GetPlatformName();
		string GetAppVersion();
		int GetAppBuild();
		string GetOperatingSystemVersion();
		void ClearAppData();
		string GetDeviceModel();
	}
}
