// Stand-ins for the SDKs the app calls and the Java runtime parts it uses: Plugin.CurrentActivity, Firebase
// (Crashlytics, Analytics: recorded nowhere), Google Play services (present), ZXing (the scan is cancelled),
// Xamarin.Auth (an empty account store), Java.IO.File over the device's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using StandIn;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();
        public Activity Activity => Device.Top ?? Device.Activities.LastOrDefault();
        public void Init(Application application) { }
    }
}

namespace Firebase.Crashlytics
{
    public class FirebaseCrashlytics
    {
        public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics();
        public void SetCustomKey(string key, string value) { }
        public void SetCustomKey(string key, bool value) { }
    }
}

namespace Firebase.Analytics
{
    public class FirebaseAnalytics
    {
        public static FirebaseAnalytics GetInstance(Context context) => new FirebaseAnalytics();
        public void LogEvent(string name, Bundle parameters) { }
    }
}

namespace Android.Gms.Common
{
    public class ConnectionResult { public const int Success = 0; }
    public class GoogleApiAvailability
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}

namespace ZXing
{
    public enum BarcodeFormat { QR_CODE, CODE_128, EAN_13 }
    public class Result { public string Text { get; set; } }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions { public List<BarcodeFormat> PossibleFormats { get; set; } }
    public class MobileBarcodeScanner
    {
        public static void Initialize(Application app) { }
        public Task<Result> Scan(MobileBarcodeScanningOptions options) => Task.FromResult<Result>(null);
    }
}

namespace Xamarin.Auth
{
    public class Account
    {
        public string Username { get; set; }
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    public class AccountStore
    {
        public static AccountStore Create(Context context, string password) => new AccountStore();
        public IEnumerable<Account> FindAccountsForService(string serviceId) => new Account[0];
    }
}

namespace Java.IO
{
    public class IOException : Exception { }

    public class File : Java.Lang.Object
    {
        readonly string path;
        public File(string path) { this.path = path; }
        public File(File parent, string child) : this(Path.Combine(parent.path, child)) { }
        public string AbsolutePath => Path.GetFullPath(path);
        public string Parent => Path.GetDirectoryName(AbsolutePath);
        public bool IsDirectory => Directory.Exists(path);
        public bool Exists() => Directory.Exists(path) || System.IO.File.Exists(path);
        public bool Mkdirs() { if (Exists()) return false; Directory.CreateDirectory(path); return true; }
        public string[] List() => IsDirectory ? Directory.GetFileSystemEntries(path).Select(Path.GetFileName).ToArray() : null;
        /// <summary>
        /// A directory that still holds entries makes Directory.Delete throw here, where Java's
        /// delete returns false.
        /// </summary>
        public bool Delete() { if (IsDirectory) Directory.Delete(path); else if (System.IO.File.Exists(path)) System.IO.File.Delete(path); else return false; return true; }
        /// <summary>
        /// The prefix length is not checked, though Java requires at least three characters, and a
        /// null suffix adds nothing instead of Java's ".tmp".
        /// </summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            var f = new File(Path.Combine(directory.path, prefix + Guid.NewGuid().ToString("N") + suffix));
            System.IO.File.WriteAllBytes(f.path, new byte[0]);
            return f;
        }
        public override string ToString() => path;
    }
}

namespace Java.Util.Concurrent.Atomic
{
    public class AtomicInteger : Java.Lang.Object
    {
        int value;
        public AtomicInteger(int initialValue) { value = initialValue; }
        public int Get() => value;
        public bool CompareAndSet(int expect, int update) => System.Threading.Interlocked.CompareExchange(ref value, update, expect) == expect;
    }
}
