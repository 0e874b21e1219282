// Stand-in for Mono.Android's Android.Content (Context, Intent, shared preferences kept as JSON files in the
// device's data folder), Android.Content.PM and Android.Content.Res (strings and colours from the app's values).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using StandIn;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public class Context : Java.Lang.Object
    {
        static readonly Resources resources = new Resources();
        public Resources Resources => resources;
        public Context ApplicationContext => Android.App.Application.Current;
        public string PackageName => Device.Package;
        public PackageManager PackageManager { get; } = new PackageManager();
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public Java.IO.File CacheDir => Dir("cache");
        public Java.IO.File GetDir(string name, FileCreationMode mode) => Dir("app_" + name);
        public Java.IO.File GetExternalFilesDir(string type) => Dir(Path.Combine("external", type ?? ""));
        static Java.IO.File Dir(string name) { var f = new Java.IO.File(Path.Combine(Device.DataDir, name)); f.Mkdirs(); return f; }

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public virtual void StartActivity(Intent intent) => Device.Launch(this, intent, -1);
        public void SendBroadcast(Intent intent) => Broadcasts.Send(this, intent);
        public const string EuiccService = "euicc";
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { Broadcasts.Register(receiver, filter); return null; }
        // Only Play services send SMS_RETRIEVED here, and they hold the permission.
        public Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter, string broadcastPermission, Android.OS.Handler scheduler) => RegisterReceiver(receiver, filter);
        public void UnregisterReceiver(BroadcastReceiver receiver) => Broadcasts.Unregister(receiver);
        public const string InputMethodService = "input_method", NotificationService = "notification";
        /// <summary>
        /// Each call builds a new manager object, whereas Android hands back its shared system
        /// service, so two calls here never give the same instance.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) => name == InputMethodService ? new Android.Views.InputMethods.InputMethodManager()
            : name == EuiccService ? new Android.Telephony.Euicc.EuiccManager() : name == NotificationService ? new Android.App.NotificationManager() : null;
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);
    }

    // No content provider answers here.
    public class ContentResolver { public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => null; }

    public class ComponentName
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context context, string cls) : this(context.PackageName, cls) { }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, ClearTask = 0x8000, ClearTop = 0x4000000, SingleTop = 0x20000000, NewTask = 0x10000000, NoHistory = 0x40000000, NoAnimation = 0x10000 }

    public class ActivityNotFoundException : Exception { }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW", ActionPick = "android.intent.action.PICK", ActionDial = "android.intent.action.DIAL",
            ActionSend = "android.intent.action.SEND", ActionChooser = "android.intent.action.CHOOSER", ExtraInitialIntents = "android.intent.extra.INITIAL_INTENTS",
            ExtraText = "android.intent.extra.TEXT", ExtraSubject = "android.intent.extra.SUBJECT", ExtraIntent = "android.intent.extra.INTENT", ExtraTitle = "android.intent.extra.TITLE",
            ActionGetContent = "android.intent.action.GET_CONTENT", CategoryOpenable = "android.intent.category.OPENABLE";

        internal Type ComponentType;
        Bundle extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { ComponentType = type; }
        /// <summary>
        /// The copy shares the same extras bundle and leaves Type and Package unset, unlike
        /// Android, which copies the extras into a new bundle and also copies type, package and
        /// categories.
        /// </summary>
        public Intent(Intent o) { Action = o.Action; Data = o.Data; Flags = o.Flags; ComponentType = o.ComponentType; extras = o.extras; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public ActivityFlags Flags { get; set; }
        public string Package { get; private set; }
        public Bundle Extras => extras;
        Bundle E => extras ??= new Bundle();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        /// <summary>
        /// The category is dropped in this stub; Android adds it to the intent's categories.
        /// </summary>
        public Intent AddCategory(string category) => this;
        public string Type { get; private set; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent PutExtra(string name, long value) { E.Put(name, value); return this; }
        public long GetLongExtra(string name, long defaultValue) => extras == null ? defaultValue : extras.Get(name, defaultValue);
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetPackage(string package) { Package = package; return this; }
        /// <summary>
        /// The component is ignored in this stub; Android sets it as the intent's explicit target.
        /// </summary>
        public Intent SetComponent(ComponentName component) { return this; }
        public string ToUri(IntentUriType flags) => "intent:" + ToString();
        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, int[] value) { E.Put(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { E.Put(name, value); return this; }
        public Intent PutExtra(string name, IParcelable[] value) { E.Put(name, value); return this; }
        public Intent PutExtras(Bundle bundle) { E.PutAll(bundle); return this; }
        public string GetStringExtra(string name) => extras?.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);

        public ComponentName ResolveActivity(PackageManager pm) => pm.QueryIntentActivities(this, 0).Select(r => new ComponentName(r.ActivityInfo.PackageName, r.ActivityInfo.Name)).FirstOrDefault();
        /// <summary>
        /// The target intent goes into the chooser as its ToString text, not as the intent object
        /// that Android's CreateChooser puts under ExtraIntent.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser).PutExtra(ExtraTitle, title).PutExtra(ExtraIntent, target.ToString());

        public override string ToString() => string.Join(" ", new[] { Action, DataString, ComponentType?.Name, extras?.ToString() }.Where(s => !string.IsNullOrEmpty(s)));
    }

    public interface IParcelable { }

    public enum IntentUriType { None = 0, Scheme = 1, AndroidAppScheme = 2 }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Exported { get; set; }
        public string Name { get; set; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor Clear();
        bool Commit();
        void Apply();
    }

    // A preferences file, kept as a JSON map of strings under the device's data folder: one object per file, shared by all threads.
    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        static readonly ConcurrentDictionary<string, SharedPreferences> files = new ConcurrentDictionary<string, SharedPreferences>();
        readonly string path;
        readonly ConcurrentDictionary<string, string> map;

        SharedPreferences(string path)
        {
            this.path = path;
            map = File.Exists(path) ? JsonSerializer.Deserialize<ConcurrentDictionary<string, string>>(File.ReadAllText(path)) : new ConcurrentDictionary<string, string>();
        }

        public static SharedPreferences Open(string name) => files.GetOrAdd(Path.Combine(Device.DataDir, "shared_prefs", name + ".json"), p => new SharedPreferences(p));

        public bool GetBoolean(string key, bool defValue) => map.TryGetValue(key, out var v) ? bool.Parse(v) : defValue;
        public int GetInt(string key, int defValue) => map.TryGetValue(key, out var v) ? int.Parse(v) : defValue;
        public string GetString(string key, string defValue) => map.TryGetValue(key, out var v) ? v : defValue;
        public bool Contains(string key) => map.ContainsKey(key);
        /// <summary>
        /// Edits go straight into the shared map and can be read before Commit, and Clear takes
        /// effect at once, unlike Android, whose editor buffers changes until Commit or Apply.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;
        ISharedPreferencesEditor Put(string key, string value)
        {
            if (value == null) map.TryRemove(key, out _); else map[key] = value;
            return this;
        }
        public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value.ToString());
        public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value.ToString());
        public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
        public ISharedPreferencesEditor Remove(string key) => Put(key, null);
        public ISharedPreferencesEditor Clear() { map.Clear(); return this; }
        public bool Commit()
        {
            lock (map)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, JsonSerializer.Serialize(map));
            }
            return true;
        }
        /// <summary>
        /// The file is written at once on the calling thread, whereas Android's Apply writes in the
        /// background.
        /// </summary>
        public void Apply() => Commit();
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    [Flags] public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400, KeyboardHidden = 0x20 }
    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
    [Flags] public enum PackageInfoFlags { Activities = 1, Permissions = 4096 }

    public class PackageInfo
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public long LongVersionCode { get; set; }
        public IList<string> RequestedPermissions { get; set; }
    }

    public class ActivityInfo { public string PackageName { get; set; } public string Name { get; set; } }
    public class ResolveInfo { public ActivityInfo ActivityInfo { get; set; } }

    public class PackageManager
    {
        /// <summary>
        /// Any package name gets an answer carrying the host app's version and an empty permission
        /// list, even when Permissions is asked for; Android throws NameNotFoundException for a
        /// package that is not installed.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            new PackageInfo { PackageName = packageName, VersionName = Device.VersionName, LongVersionCode = Device.VersionCode, RequestedPermissions = new List<string>() };

        // No other app on the host answers an intent.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => new List<ResolveInfo>();
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public class NotFoundException : Exception { public NotFoundException(string message) : base(message) { } }

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        public string GetString(int id) => AppResources.String(id);

        // Java's %1$s / %d formats.
        public string GetString(int id, params object[] formatArgs)
        {
            int next = 0;
            // Only %s and %d, with or without an n$ position, are replaced; Android's formatter
            // handles every Java conversion, such as %f or %%.
            return System.Text.RegularExpressions.Regex.Replace(GetString(id), @"%(?:(\d+)\$)?[sd]", m =>
                (m.Groups[1].Success ? formatArgs[int.Parse(m.Groups[1].Value) - 1] : formatArgs[next++])?.ToString());
        }

        public int GetColor(int id) => AppResources.Color(AppResources.Value("color", id)?.Value);

        /// <summary>
        /// An array id with no entry gives an empty array, where Android throws
        /// Resources.NotFoundException.
        /// </summary>
        public string[] GetStringArray(int id) => AppResources.Value("array", id)?.Elements().Select(e => AppResources.Text(e.Value)).ToArray() ?? new string[0];

        public int GetIdentifier(string name, string defType, string defPackage) => AppResources.Id("@" + defType + "/" + name);
    }
}
