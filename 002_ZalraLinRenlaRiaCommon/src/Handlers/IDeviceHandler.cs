/*
 * Device information contract: the app lite mode flag, a unique identifier, the personal folder,
 * platform, app version and build, OS version and device model, plus clearing app data.
 */
using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Handlers
{
    public interface IDeviceHandler
    {
        bool IsAppSemplified();

        void SetAppSemplified(bool isLite);

        string GetUniqueIdentifier();

        string GetPersonalFolderPath();

        DevicePlatformEnum GetPlatformName();

        string GetAppVersion();

        int GetAppBuild();

        string GetOperatingSystemVersion();

        void ClearAppData();

        string GetDeviceModel();
    }
}
