// Stand-in for Mono.Android's Android.OS, Android.Net, Android.Util, Android.Provider, Android.Appwidget,
// Android.Annotation, Android.Manifest and the framework's Android.Resource ids.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using StandIn;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();
        internal void Put(string key, object value) => map[key] = value;
        internal void PutAll(Bundle b) { foreach (var kv in b.map) map[kv.Key] = kv.Value; }
        internal T Get<T>(string key, T defaultValue) => map.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        public void PutString(string key, string value) => Put(key, value);
        public void PutInt(string key, int value) => Put(key, value);
        public void PutBoolean(string key, bool value) => Put(key, value);
        public void PutLong(string key, long value) => Put(key, value);
        public void PutStringArray(string key, string[] value) => Put(key, value);
        public string GetString(string key, string defaultValue = null) => Get(key, defaultValue);
        public string[] GetStringArray(string key) => Get<string[]>(key, null);
        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key, defaultValue);
        public long GetLong(string key, long defaultValue = 0) => Get(key, defaultValue);
        public bool ContainsKey(string key) => map.ContainsKey(key);
        /// <summary>
        /// Values that are neither Java objects nor strings, such as ints and booleans, come back
        /// as null here; Android returns them boxed.
        /// </summary>
        public Java.Lang.Object Get(string key) => map.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (v is string s ? new Java.Lang.String(s) : null) : null;
        public override string ToString() => string.Join(" ", map.Select(kv => kv.Key + "=" + kv.Value));
    }

    public enum BuildVersionCodes { Lollipop = 21, M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// The SDK level and release are fixed, so every version check in the app takes the
            /// Android 10 branch.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
            public static string Release => "10";
        }
        public static string Model => "AndroidHost";
        public static string Manufacturer => "StandIn";
    }

    public class Looper
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    // Posts go to the UI thread's queue.
    public class Handler : Java.Lang.Object
    {
        public Handler() { }
        /// <summary>
        /// The looper is ignored; all posts go to the UI thread, whereas Android binds a handler to
        /// the given looper, or to the current thread's looper for the parameterless constructor.
        /// </summary>
        public Handler(Looper looper) { }
        public bool Post(Action action) { Device.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { System.Threading.Tasks.Task.Delay((int)delayMillis).ContinueWith(_ => Device.Post(action)); return true; }
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        /// <summary>
        /// External storage always reports as removed, so code that checks for MediaMounted takes
        /// its no-storage path.
        /// </summary>
        public static string ExternalStorageState => "removed";
        public static string DirectoryPictures => "Pictures";
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object, IParcelable
    {
        readonly System.Uri uri;
        readonly string text;
        Uri(string text) { this.text = text; System.Uri.TryCreate(text, UriKind.Absolute, out uri); }
        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public string Scheme => uri?.Scheme;
        public string Host => uri?.Host;
        public string GetQueryParameter(string key) => System.Web.HttpUtility.ParseQueryString(uri?.Query ?? "").Get(key);
        public override string ToString() => text;
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public static class Log
    {
        /// <summary>
        /// Messages are discarded and 0 is returned, where Android writes to logcat and returns the
        /// number of bytes written.
        /// </summary>
        public static int Info(string tag, string msg) => 0;
        public static int Debug(string tag, string msg) => 0;
        public static int Error(string tag, string msg) => 0;
        public static int Warn(string tag, string msg) => 0;
    }

    public class DisplayMetrics
    {
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
        public float Density { get; set; } = 3f;
    }

    public static class Patterns
    {
        public static readonly Java.Util.Regex.Pattern EmailAddress = new Java.Util.Regex.Pattern(@"^[a-zA-Z0-9+._%\-]{1,256}@[a-zA-Z0-9][a-zA-Z0-9\-]{0,64}(\.[a-zA-Z0-9][a-zA-Z0-9\-]{0,25})+$");
    }
}

namespace Java.Util.Regex
{
    public class Pattern : Java.Lang.Object
    {
        readonly System.Text.RegularExpressions.Regex regex;
        public Pattern(string pattern) { regex = new System.Text.RegularExpressions.Regex(pattern); }
        /// <summary>
        /// A match anywhere in the input counts, and null is read as empty, unlike Java's Matches,
        /// which needs the whole input to match and throws on null.
        /// </summary>
        public Matcher Matcher(string input) => new Matcher(regex.IsMatch(input ?? ""));
    }

    public class Matcher : Java.Lang.Object
    {
        readonly bool matches;
        internal Matcher(bool matches) { this.matches = matches; }
        public bool Matches() => matches;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";
            /// <summary>
            /// The Android id is a fixed value here, the same on every run.
            /// </summary>
            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? "androidhost0000001" : null;
        }
        public static class Global
        {
            public const string AnimatorDurationScale = "animator_duration_scale";
            /// <summary>
            /// The named setting is never read; the default is always returned.
            /// </summary>
            public static float GetFloat(ContentResolver resolver, string name, float def) => def;
        }
    }

    public static class ContactsContract
    {
        public static class CommonDataKinds
        {
            public static class Phone { public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://com.android.contacts/data/phones"); }
        }
    }

    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE", ExtraOutput = "output";
        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/images/media");
                /// <summary>
                /// No image is loaded; this stub always gives null, where Android decodes the
                /// bitmap or throws.
                /// </summary>
                public static Android.Graphics.Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url) => null;
            }
        }
    }
}

namespace Android.Appwidget
{
    public class AppWidgetManager
    {
        public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE", ExtraAppwidgetIds = "appWidgetIds", ExtraAppwidgetId = "appWidgetId";
        public static AppWidgetManager GetInstance(Context context) => new AppWidgetManager();
        // The host's home screen has one widget of each provider of the app.
        public int[] GetAppWidgetIds(ComponentName provider) => StandIn.Widgets.Ids(provider.ClassName);
        public void UpdateAppWidget(int[] appWidgetIds, Android.Widget.RemoteViews views) => StandIn.Widgets.Update(appWidgetIds, views);
    }

    // Widget broadcasts: an update calls OnUpdate with the provider's widgets.
    public class AppWidgetProvider : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == AppWidgetManager.ActionAppwidgetUpdate)
                OnUpdate(context, AppWidgetManager.GetInstance(context), StandIn.Widgets.Ids(GetType().Name));
        }

        public virtual void OnUpdate(Context context, AppWidgetManager appWidgetManager, int[] appWidgetIds) { }
    }
}

namespace Android.Annotation
{
    [AttributeUsage(AttributeTargets.All)] public class TargetApiAttribute : Attribute { public int Value { get; set; } }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION", Camera = "android.permission.CAMERA",
                ReadSms = "android.permission.READ_SMS", ReceiveSms = "android.permission.RECEIVE_SMS",
                ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE", WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE",
                ReadContacts = "android.permission.READ_CONTACTS", WriteContacts = "android.permission.WRITE_CONTACTS", BindRemoteViews = "android.permission.BIND_REMOTEVIEWS";
        }
    }

    // The framework's own ids (values as in android.R).
    public static class Resource
    {
        public static class Layout { public const int SimpleListItem1 = 0x01090003; }
        public static class Id
        {
            public const int Content = 0x01020002, Message = 0x0102000b, Progress = 0x0102000d, Title = 0x01020016,
                Button1 = 0x01020019, Button2 = 0x0102001a, Button3 = 0x0102001b, Home = 0x0102002c,
                Input = 0x01020009, List = 0x0102000a, Tabs = 0x01020013, Text1 = 0x01020014, Edit = 0x01020003;
        }
    }
}
