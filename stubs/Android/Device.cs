// Stand-in for the Android device itself: the UI thread's queue, the activity stack, open dialogs,
// toasts, intents sent to other apps, and the app's resources (ids from its generated Resource class,
// layouts, strings and colours from its Resources/ folder, embedded in the app assembly).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace StandIn
{
    public static class Device
    {
        public static string DataDir = Path.Combine(Path.GetTempPath(), "renlaria-device");
        public static readonly List<Activity> Activities = new List<Activity>();
        public static readonly List<Dialog> Dialogs = new List<Dialog>();
        public static readonly List<string> Toasts = new List<string>(), Sent = new List<string>(), Crashes = new List<string>();
        public static Assembly App { get; private set; }
        public static string Package { get; private set; }
        public static string VersionName { get; private set; }
        public static int VersionCode { get; private set; }

        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static readonly AutoResetEvent posted = new AutoResetEvent(false);
        static int uiThread, activeHttp;
        static MeterListener http;

        public static bool OnUiThread => Environment.CurrentManagedThreadId == uiThread;
        public static Activity Top => Activities.LastOrDefault(a => !a.IsFinishing);

        public static void Post(Action action) { queue.Enqueue(action); posted.Set(); }

        // Loads the app, creates its Application subclass and starts the MainLauncher activity.
        public static void Start(Assembly app)
        {
            App = app;
            if (uiThread != 0) RunPending(); // the previous start's work ends before this one begins
            Activities.Clear(); Dialogs.Clear(); Toasts.Clear(); Sent.Clear(); Crashes.Clear();
            uiThread = Environment.CurrentManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            if (http == null)
            {
                http = new MeterListener { InstrumentPublished = (i, l) => { if (i.Name == "http.client.active_requests") l.EnableMeasurementEvents(i); } };
                http.SetMeasurementEventCallback<long>((i, v, t, s) => Interlocked.Add(ref activeHttp, (int)v));
                http.Start();
            }
            var manifest = Xml("AndroidManifest.xml").Root;
            XNamespace a = "http://schemas.android.com/apk/res/android";
            Package = (string)manifest.Attribute("package");
            VersionName = (string)manifest.Attribute(a + "versionName") ?? "1.0";
            VersionCode = int.Parse((string)manifest.Attribute(a + "versionCode") ?? "1");
            AppResources.Load(app);
            var appType = app.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(Application)) && t.GetCustomAttribute<ApplicationAttribute>() != null);
            var application = appType == null ? new Application() : (Application)Activator.CreateInstance(appType, IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            Application.Current = application;
            Run(application.OnCreate);
            var launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            application.StartActivity(new Intent(application, launcher));
            RunPending();
        }

        static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Crashes.Add(e.GetType().Name + ": " + e.Message + (Environment.GetEnvironmentVariable("ANDROIDHOST_TRACE") != null ? "\n" + e : "")); }
        }

        // Runs queued UI work until the queue stays empty, no HTTP request is open and no thread-pool work is waiting.
        public static void RunPending(int quietMs = 250, int maxMs = 60000)
        {
            var clock = Stopwatch.StartNew();
            long idleSince = 0;
            while (clock.ElapsedMilliseconds < maxMs)
            {
                if (queue.TryDequeue(out var action)) { Run(action); idleSince = clock.ElapsedMilliseconds; continue; }
                if (activeHttp > 0 || ThreadPool.PendingWorkItemCount > 0) idleSince = clock.ElapsedMilliseconds;
                else if (clock.ElapsedMilliseconds - idleSince >= quietMs) return;
                posted.WaitOne(10);
            }
        }

        // The back key: closes the open dialog of the activity in front, else goes back in that activity.
        public static void Back()
        {
            var dialog = Dialogs.LastOrDefault(d => d.Context == Top);
            if (dialog != null) { if (dialog.Cancelable) dialog.Cancel(); return; }
            Top?.OnBackPressed();
        }

        internal static void Launch(Context from, Intent intent, int requestCode)
        {
            if (intent.ComponentType == null || !typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                // An intent for anything but an activity of this app starts nothing: its text only
                // goes into Sent, where Android would hand it to another app or throw when no app
                // can take it.
                lock (Sent) Sent.Add(intent.ToString());
                // The Google sign-in intent is answered at once with Canceled and no data, as if
                // the user had backed out of the account picker Android would show.
                if (intent.Action == Android.Gms.Auth.Api.GoogleSignInApi.Action && from is Activity caller) Post(() => Run(() => caller.DeliverResult(requestCode, Result.Canceled, null)));
                return;
            }
            Post(() =>
            {
                if ((intent.Flags & ActivityFlags.ClearTask) != 0) foreach (var old in Activities.ToList()) old.Finish();
                var existing = (intent.Flags & ActivityFlags.ClearTop) != 0 ? Activities.LastOrDefault(a => !a.IsFinishing && a.GetType() == intent.ComponentType) : null;
                if (existing != null)
                {
                    // Clear top: the activities above it go; with single top it takes the intent itself, else it is made anew.
                    foreach (var above in Activities.Skip(Activities.IndexOf(existing) + 1).ToList()) above.Finish();
                    if ((intent.Flags & ActivityFlags.SingleTop) != 0) { Run(() => existing.DeliverNewIntent(intent)); return; }
                    existing.Finish();
                }
                var previous = Top;
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                activity.Caller = requestCode >= 0 ? from as Activity : null;
                activity.RequestCode = requestCode;
                Activities.Add(activity);
                previous?.PerformPause();
                Run(() => activity.PerformCreate());
                if (!activity.IsFinishing) Run(activity.PerformResume);
                previous?.PerformStop();
            });
        }

        internal static void Finish(Activity activity)
        {
            Post(() =>
            {
                if (!Activities.Contains(activity)) return;
                Run(activity.PerformDestroy);
                Activities.Remove(activity);
                lock (Dialogs) Dialogs.RemoveAll(d => d.Context == activity);
                // The caller gets its result after PerformDestroy of the finished activity has
                // run, whereas on Android onActivityResult reaches the caller before the finished
                // activity is stopped and destroyed.
                if (activity.Caller != null) Run(() => activity.Caller.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData));
                var top = Top;
                if (top != null) Run(top.PerformResume);
            });
        }

        // Embedded copies of the app's Resources/ files and AndroidManifest.xml.
        public static XDocument Xml(string path)
        {
            var name = App.GetManifestResourceNames().FirstOrDefault(n => n.Replace('\\', '/').EndsWith(path, StringComparison.OrdinalIgnoreCase));
            if (name == null) return null;
            using var s = App.GetManifestResourceStream(name);
            return XDocument.Load(s);
        }

        class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Device.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state)
            {
                if (OnUiThread) { d(state); return; }
                using var done = new ManualResetEventSlim();
                Device.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
            public override SynchronizationContext CreateCopy() => this;
        }
    }

    // Resource ids from the app's generated Resource class (kept as aapt numbered them), values from Resources/values.
    public static class AppResources
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly Dictionary<string, XElement> values = new Dictionary<string, XElement>();

        internal static void Load(Assembly app)
        {
            names.Clear(); ids.Clear(); values.Clear();
            var fields = typeof(Android.Resource).GetNestedTypes().SelectMany(t => t.GetFields().Select(f => (t.Name, f, "android:")));
            var resource = app.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resource != null) fields = fields.Concat(resource.GetNestedTypes().SelectMany(t => t.GetFields().Select(f => (t.Name, f, ""))));
            foreach (var (type, f, prefix) in fields)
            {
                if (f.FieldType != typeof(int)) continue;
                int id = (int)f.GetValue(null);
                string name = prefix + (prefix == "" ? f.Name : char.ToLower(f.Name[0]) + f.Name.Substring(1));
                names[id] = name;
                ids[type + "/" + name] = id;
            }
            foreach (var file in app.GetManifestResourceNames().Where(n => n.Replace('\\', '/').Contains("values/")))
            {
                using var s = app.GetManifestResourceStream(file);
                foreach (var e in XDocument.Load(s).Root.Elements()) values[e.Name.LocalName.Replace("string-array", "array") + "/" + (string)e.Attribute("name")] = e;
            }
        }

        public static string Name(int id) => names.TryGetValue(id, out var n) ? n : null;

        // "@+id/x", "@string/x", "@android:id/x" to the id aapt gave it.
        public static int Id(string reference)
        {
            var parts = reference.TrimStart('@', '+').Split('/');
            string type = parts[0].Replace("android:", ""), name = (parts[0].StartsWith("android:") ? "android:" : "") + parts[1];
            type = type switch { "id" => "Id", "string" => "String", "layout" => "Layout", "color" => "Color", "drawable" => "Drawable", "style" => "Style", "array" => "Array", "dimen" => "Dimension", "mipmap" => "Mipmap", "menu" => "Menu", _ => type };
            return ids.TryGetValue(type + "/" + name, out var id) ? id : 0;
        }

        // The target name of a values alias (<item type="layout" name="A">@layout/a</item>).
        public static string Alias(string kind, int id) => values.TryGetValue("item/" + Name(id), out var e) && (string)e.Attribute("type") == kind ? e.Value.Split('/').Last() : null;

        public static XElement Value(string kind, int id) => values.TryGetValue(kind + "/" + Name(id), out var e) ? e : null;

        // Text of an attribute value: a literal, or a @string reference.
        public static string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/")) return value;
            return String(Id(value));
        }

        public static string String(int id)
        {
            // Like Android's getText, other values (a colour) come back as their text.
            var e = Value("string", id) ?? Value("color", id);
            if (e == null) throw new Android.Content.Res.Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            // Only the escapes \', \n and \" are turned into characters; others such as \t or \\
            // stay as written and runs of whitespace are kept, where Android's resource compiler
            // converts those escapes and collapses the whitespace.
            return e.Value.Replace("\\'", "'").Replace("\\n", "\n").Replace("\\\"", "\"");
        }

        public static int Color(string value)
        {
            if (value == null) return 0;
            if (value.StartsWith("@color/")) return Color(Value("color", Id(value))?.Value);
            var hex = value.TrimStart('#');
            if (hex.Length == 6) hex = "ff" + hex;
            return unchecked((int)Convert.ToUInt32(hex, 16));
        }
    }
}
