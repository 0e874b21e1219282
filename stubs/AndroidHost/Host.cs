// The device's part for the app: starts it on the Android stand-in, takes typed commands (tap ID, type ID TEXT,
// back, screen, quit) and prints the screen after each. Tests can drive it in-process through Host.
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
                case "tap":
                    var view = parts.Length > 1 ? Find(parts[1]) : null;
                    if (view == null) error = "no view " + parts.ElementAtOrDefault(1);
                    else Device.Post(() => view.PerformClick());
                    break;
                case "type":
                    if (parts.Length > 1 && Find(parts[1]) is TextView text) Device.Post(() => text.Text = parts.ElementAtOrDefault(2) ?? "");
                    else error = "no text view " + parts.ElementAtOrDefault(1);
                    break;
                case "back": Device.Post(Device.Back); break;
                case "screen": break;
                default: error = "commands: tap ID, type ID TEXT, back, screen, quit"; break;
            }
            Device.RunPending();
            return (error == null ? "" : error + "\n") + Screen();
        }

        // "ID" is the first visible view with that id name, "ID#N" the N-th (from 0): rows of lists, tabs, dialog items.
        static View Find(string id)
        {
            var roots = Device.Dialogs.Select(d => d.ContentView).Reverse().ToList();
            if (Device.Top != null) roots.Add(Device.Top.ContentView);
            var parts = id.Split('#');
            int index = parts.Length > 1 && int.TryParse(parts[1], out var n) ? n : 0;
            return roots.SelectMany(r => All(r, parts[0])).Skip(index).FirstOrDefault();
        }

        static System.Collections.Generic.IEnumerable<View> All(View view, string id)
        {
            if (view.Visibility != ViewStates.Visible) yield break;
            var name = AppResources.Name(view.Id);
            if (name == id || name == "android:" + id) yield return view;
            if (view is ViewGroup g) foreach (var v in g.Children.ToList().SelectMany(c => All(c, id))) yield return v;
        }

        public string Screen()
        {
            var s = new StringBuilder();
            var top = Device.Top;
            s.AppendLine(top == null ? "== (the app is closed)" : "== " + top);
            if (top != null) Print(top.ContentView, s);
            foreach (var dialog in Device.Dialogs.ToList())
            {
                s.AppendLine("-- dialog");
                Print(dialog.ContentView, s);
            }
            Drain("toast", Device.Toasts, s);
            Drain("intent", Device.Sent, s);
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
