// The device's part for the app: starts it on the Android stand-in, takes typed commands (tap ID, tap ID#N, tap "TEXT", type ID TEXT,
// back, sms TEXT, finger, screen, quit) and prints the screen after each. Tests can drive it in-process through Host.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;
using StandIn;

namespace AndroidHost
{
    public class Host
    {
        // Starts the app (a fresh process: the device keeps its data folder) and returns the first screen.
        public string Start(string appAssembly = "ZalraLin.RenlaRia.Client.Droid")
        {
            Device.Start(Assembly.Load(appAssembly));
            return Screen();
        }

        // Runs one command, then the queued UI work and pending tasks, and returns the screen.
        public string Run(string command)
        {
            var parts = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string error = null;
            switch (parts.FirstOrDefault())
            {
                case "tap": // tap ID, tap ID#N, tap "TEXT"
                    var target = command.Trim().Substring(3).Trim();
                    var view = target.Length > 0 ? Find(target) : null;
                    if (view == null) error = "no view " + target;
                    else Device.Post(() => view.PerformClick());
                    break;
                case "type":
                    if (parts.Length > 1 && Find(parts[1]) is TextView text) Device.Post(() => text.Text = parts.ElementAtOrDefault(2) ?? "");
                    else error = "no text view " + parts.ElementAtOrDefault(1);
                    break;
                case "back": Device.Post(Device.Back); break;
                case "push": // push ID ACTION TEXT: a push message arrives
                    var push = command.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
                    if (push.Length < 4) error = "push ID ACTION TEXT";
                    else Notifications.Push(push[1], push[2], push[3]);
                    break;
                case "link": // link URL: the user opens a link to the app; it starts as Android starts it
                    var launcher = Device.App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                    var link = new Android.Content.Intent(Application.Context, launcher) { Action = Android.Content.Intent.ActionView, Data = Android.Net.Uri.Parse(parts.ElementAtOrDefault(1) ?? "") };
                    Device.Post(() => Application.Context.StartActivity(link));
                    break;
                case "sms": // sms TEXT: an SMS reaches the phone
                    Sms.Deliver(command.Trim().Substring(3).Trim());
                    break;
                case "finger": // finger [other]: the enrolled finger (or another) touches the reader
                    Device.Post(() => Reader.Touch(parts.ElementAtOrDefault(1) != "other"));
                    break;
                case "open": // opens the latest notification
                    if (!Notifications.OpenLatest()) error = "no notification";
                    break;
                case "screen": break;
                default: error = "commands: tap ID, tap \"TEXT\", type ID TEXT, back, push ID ACTION TEXT, open, link URL, sms TEXT, finger [other], screen, quit"; break;
            }
            Device.RunPending();
            return (error == null ? "" : error + "\n") + Screen();
        }

        // "ID" is the first visible view with that id, "ID#N" the N-th (the rows of a list), "\"TEXT\"" the first with no id showing that text.
        static View Find(string id)
        {
            var roots = Device.Dialogs.Where(d => d.Context == Device.Top).Select(d => d.ContentView).Reverse().ToList();
            if (Device.Top != null) roots.Add(Device.Top.ContentView);
            var parts = id.StartsWith('"') ? new[] { id } : id.Split('#');
            int n = parts.Length > 1 && int.TryParse(parts[1], out var k) ? k : 1;
            return roots.Select(r => Find(r, parts[0]).Skip(n - 1).FirstOrDefault()).FirstOrDefault(v => v != null);
        }

        static System.Collections.Generic.IEnumerable<View> Find(View view, string id)
        {
            if (view.Visibility != ViewStates.Visible) return Enumerable.Empty<View>();
            var name = AppResources.Name(view.Id);
            if (name == id || name == "android:" + id || (name == null && view is TextView t && "\"" + t.Text + "\"" == id)) return new[] { view };
            return (view as ViewGroup)?.Children.ToList().SelectMany(c => Find(c, id)) ?? Enumerable.Empty<View>();
        }

        public string Screen()
        {
            var s = new StringBuilder();
            var top = Device.Top;
            s.AppendLine(top == null ? "== (the app is closed)" : "== " + top);
            if (top != null) Print(top.ContentView, s);
            foreach (var dialog in Device.Dialogs.Where(d => d.Context == top).ToList()) // the dialogs of the activity in front
            {
                s.AppendLine("-- dialog");
                Print(dialog.ContentView, s);
            }
            Drain("toast", Device.Toasts, s);
            Drain("intent", Device.Sent, s);
            Drain("notification", Notifications.Posted, s);
            Drain("widget", Widgets.Updated, s);
            Drain("crash", Device.Crashes, s);
            return s.ToString();
        }

        static void Print(View view, StringBuilder s)
        {
            if (view.Visibility != ViewStates.Visible) return;
            var name = AppResources.Name(view.Id);
            if (name != null && name != "android:content")
            {
                s.Append("  ").Append(name.Replace("android:", "")).Append(' ').Append(view.GetType().Name);
                if (view is TextView t) s.Append(" \"").Append(t.Text).Append('"').Append(t.Hint != null && t.Text == "" ? " hint \"" + t.Hint + "\"" : "");
                if (view is Android.Webkit.WebView w) s.Append(' ').Append(w.Url);
                if (view is CompoundButton c) s.Append(c.Checked ? " [x]" : " [ ]");
                if (view is AndroidX.DrawerLayout.Widget.DrawerLayout d && d.IsDrawerOpen(0)) s.Append(" (open)");
                if (!view.Enabled) s.Append(" (disabled)");
                s.AppendLine();
            }
            if (view is ViewGroup g) foreach (var child in g.Children.ToList()) Print(child, s);
        }

        static void Drain(string label, System.Collections.Generic.List<string> items, StringBuilder s)
        {
            lock (items)
            {
                foreach (var item in items) s.Append(label).Append(": ").AppendLine(item);
                items.Clear();
            }
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Device.DataDir = Environment.GetEnvironmentVariable("ANDROIDHOST_DATA") ?? Device.DataDir;
            var output = Console.Out;
            if (Environment.GetEnvironmentVariable("ANDROIDHOST_LOG") == null) Console.SetOut(TextWriter.Null);
            var host = new Host();
            output.Write(host.Start());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0) continue;
                output.WriteLine("> " + line.Trim());
                output.Write(host.Run(line));
            }
        }
    }
}
