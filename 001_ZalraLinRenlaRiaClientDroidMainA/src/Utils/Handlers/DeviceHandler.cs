/*
 * Supplies device and app facts to shared code through IDeviceHandler. App version and build come
 * from the package manager, OS version and model from Build, the device id from the secure Android
 * ID, and the platform value from Utility.IsGmsAvailable. The simplified-app flag is kept only in
 * AppSemplifiedLogic.Instance. ClearAppData finds the app_images folder beside the cache directory
 * and walks it recursively with DeleteFile.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Provider;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers
{
    public class DeviceHandler : IDeviceHandler
    {
        /// <summary>
        /// The context is used for package manager lookups, the content resolver and the platform
        /// check.
        /// </summary>
        Context context;

        public DeviceHandler (Context context)
        {
            this.context = context;
        }
        public bool IsAppSemplified()
        {
            return AppSemplifiedLogic.Instance.IsAppSemplified;
        }

        public void SetAppSemplified(bool isLite)
        {
            AppSemplifiedLogic.Instance.SetIsAppSemplified(isLite);
        }

        public string GetPersonalFolderPath()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        public DevicePlatformEnum GetPlatformName()
        {
            // android_gms is returned when the check succeeds, android_hms in every other case.
            bool isGmsAvailable = Utility.IsGmsAvailable(context);

            return isGmsAvailable ? DevicePlatformEnum.android_gms : DevicePlatformEnum.android_hms;
        }

        public string GetAppVersion()
        {
            return context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
        }

        public int GetAppBuild()
        {
            // GetLongVersionCode returns a 64-bit code with versionCodeMajor in the high half. The
            // int cast keeps only the low 32 bits, which equals the plain versionCode when no
            // major part is set.
            long longVersionCode = AndroidX.Core.Content.PM.PackageInfoCompat.GetLongVersionCode(context.PackageManager.GetPackageInfo(context.PackageName, 0));
            return (int) longVersionCode;
        }

        public string GetOperatingSystemVersion()
        {
            return Build.VERSION.Release;
        }

        public string GetUniqueIdentifier()
        {
            return Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);
        }

        public string GetDeviceModel()
        {
            return Build.Model;
        }

        public void ClearAppData()
        {
            // CacheDir.Parent is the app's data directory, so the loop scans its top-level entries
            // and acts only on the one named app_images.
            Java.IO.File cacheDirectory = new Java.IO.File(RenlaRiaApplication.Instance.CacheDir.Parent);
            if (cacheDirectory.Exists())
            {
                foreach (string s in cacheDirectory.List())
                {
                    if (s.Equals("app_images"))
                    {
                        DeleteFile(new Java.IO.File(cacheDirectory, s));
                    }
                }
            }
        }
        /// <summary>
        /// Walks file recursively and deletes every plain file under it, leaving the directory
        /// entries in place; a null file yields true. The result is true only if every file
        /// deletion succeeded. The non-short-circuit &amp; keeps deleting after a failure.
        /// </summary>
        private bool DeleteFile(Java.IO.File file)
        {
            bool deletedAll = true;
            if (file != null)
            {
                if (file.IsDirectory)
                {
                    var children = file.List();
                    for (int i = 0; i < children.Length; i++)
                    {
                        deletedAll = DeleteFile(new Java.IO.File(file, children[i])) & deletedAll;
                    }
                }
                else
                {
                    deletedAll = file.Delete();
                }
            }

            return deletedAll;
        }
    }
}
