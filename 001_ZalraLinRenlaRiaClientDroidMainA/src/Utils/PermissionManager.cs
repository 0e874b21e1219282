/*
 * Checks and requests Android runtime permissions for one activity and routes results back to
 * callbacks. Each request uses a fixed request code, and AskCameraPermission and
 * AskContactsPermission also store a callback under that code. The activity's permission result
 * must be wrapped in a PermissionResult and passed to OnPermissionResult. That method runs the
 * stored callback on a grant or shows a toast on denial.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Utils.Handlers;
using Plugin.CurrentActivity;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public class PermissionManager
    {
        /// <summary>
        /// Request codes tell which request a result belongs to, so each must stay distinct.
        /// </summary>
        public const int LOCATION_PERMISSION_RC = 7712;
        public const int READ_RECEIVE_SMS_RC = 7713;
        public const int READ_WRITE_EXTERNAL_STORAGE_RC = 7714;
        public const int CAMERA_RC = 7715;
        public const int READ_WRITE_CONTACTS_RC = 7716;

        public const string DENIED_MESSAGE = "Per modificare il permesso vai nelle impostazioni";

        private readonly Activity activity;
        private Action defaultFailureAction;
        /// <summary>
        /// Callbacks are keyed by request code. A new request with the same code replaces the
        /// earlier callback. Entries are never removed, so a later result for that code runs the
        /// callback again.
        /// </summary>
        private readonly Dictionary<int, Action> callbacks = new Dictionary<int, Action>();

        public PermissionManager(Activity activity)
        {
            this.activity = activity;
            defaultFailureAction = () => ToastHandler.ShowToast(DENIED_MESSAGE, ToastLength.Short);
        }

        /// <summary>
        /// Each check looks at one permission only. For example, storage is judged by the write
        /// permission and SMS by the read permission, even though those requests ask for two.
        /// </summary>
        public bool LocationPermissionGranted => ContextCompat.CheckSelfPermission(activity, Manifest.Permission.AccessFineLocation) == Permission.Granted;

        public bool CameraPermissionGranted => ContextCompat.CheckSelfPermission(activity, Manifest.Permission.Camera) == Permission.Granted;

        public bool SmsPermissionGranted => ContextCompat.CheckSelfPermission(activity, Manifest.Permission.ReadSms) == Permission.Granted;

        public bool StoragePermissionGranted => ContextCompat.CheckSelfPermission(activity, Manifest.Permission.WriteExternalStorage) == Permission.Granted;

        public bool ContactsPermissionGranted => ContextCompat.CheckSelfPermission(activity, Manifest.Permission.ReadContacts) == Permission.Granted;

        public bool IsCameraPermissionEnabled => CameraPermissionGranted;

        public void RequestPermissionForLocation()
        {
            ActivityCompat.RequestPermissions(activity, new[] { Manifest.Permission.AccessFineLocation }, LOCATION_PERMISSION_RC);
        }

        public void RequestPermissionForCamera()
        {
            ActivityCompat.RequestPermissions(activity, new[]{Manifest.Permission.Camera}, CAMERA_RC);
        }

        public void RequestPermissionForSMS()
        {
            // Both permissions go in one request under one code, so they come back as one result.
            ActivityCompat.RequestPermissions(activity, new[] { Manifest.Permission.ReadSms, Manifest.Permission.ReceiveSms }, READ_RECEIVE_SMS_RC);
        }

        public void RequestPermissionForStorage()
        {
            ActivityCompat.RequestPermissions(activity, new[] { Manifest.Permission.ReadExternalStorage, Manifest.Permission.WriteExternalStorage }, READ_WRITE_EXTERNAL_STORAGE_RC);
        }

        public void RequestPermissionForContacts()
        {
            ActivityCompat.RequestPermissions(activity, new[] { Manifest.Permission.ReadContacts, Manifest.Permission.WriteContacts }, READ_WRITE_CONTACTS_RC);
        }

        public void AskCameraPermission(Action action)
        {
            RequestPermissionForCamera();
            // The callback is stored just after the request is sent. The result arrives later
            // through the activity, so the callback is in place by then.
            callbacks[CAMERA_RC] = action;
        }

        public void AskContactsPermission(Action action)
        {
            RequestPermissionForContacts();
            callbacks[READ_WRITE_CONTACTS_RC] = action;
        }

        public bool CheckWriteEmbeddedPermission()
        {
            // Tells whether the manifest requests this permission, not whether it has been
            // granted, by scanning the requested permissions of the current activity's package.
            var info = CrossCurrentActivity.Current.Activity.PackageManager.GetPackageInfo(CrossCurrentActivity.Current.Activity.PackageName, PackageInfoFlags.Permissions);
            if (info.RequestedPermissions != null)
                foreach (var p in info.RequestedPermissions)
                {
                    if (p.Equals("android.permission.WRITE_EMBEDDED_SUBSCRIPTIONS"))
                        return true;
                }
            return false;
        }

        public void OnPermissionResult(PermissionResult permissionResult)
        {
            // A missing code yields a default pair whose Value is null, so a grant with no stored
            // callback does nothing.
            var KVP = callbacks.FirstOrDefault(it => it.Key == permissionResult.RC);
            if (permissionResult.IsGrant)
            {
                KVP.Value?.Invoke();
            }
            else
            {
                // Any denial shows the default toast, whatever the request code.
                defaultFailureAction?.Invoke();
            }
        }
    }

    public class PermissionResult
    {
        /// <summary>
        /// The setters are internal, so only code in this assembly builds a result.
        /// </summary>
        public Permission[] GrantResults { get; internal set; }
        public string[] Permissions { get; internal set; }
        public int RC { get; internal set; }

        /// <summary>
        /// True if at least one permission in the result was granted. For example, a contacts
        /// request with read granted and write denied counts as a grant.
        /// </summary>
        public bool IsGrant => GrantResults.Contains(Permission.Granted);
    }
}
