// Stand-in for Mono.Android's Android.App, Android.Runtime and Java.Lang.Object: the application, activities with
// their lifecycle calls (driven by StandIn.Device), dialogs and alert dialogs, and the manifest attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>
        /// Always zero here, whereas a live Mono.Android object carries a non-zero JNI handle.
        /// </summary>
        public IntPtr Handle => IntPtr.Zero;
        /// <summary>
        /// Releases nothing here; in Mono.Android, Dispose frees the object's JNI reference.
        /// </summary>
        public void Dispose() { }
        public static implicit operator Object(string s) => new String(s);
        public static explicit operator string(Object o) => o?.ToString();
        public static implicit operator Object(int value) => new Integer(value);
        public static explicit operator int(Object o) => ((Integer)o).Value;
    }

    public class Integer : Object
    {
        public Integer(int value) { Value = value; }
        public int Value { get; }
    }

    public class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
    }

    public class Class : Object
    {
        public string Name { get; private set; }
        /// <summary>
        /// Name is the bare C# type name here, while Mono.Android gives the Java class, whose name
        /// is package-qualified.
        /// </summary>
        public static Class FromType(System.Type type) => new Class { Name = type.Name };
    }

    public static class JavaSystem
    {
        /// <summary>
        /// Every key gives null here, whereas Java answers standard keys such as "line.separator".
        /// </summary>
        public static string GetProperty(string key) => null;
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1 }
    [AttributeUsage(AttributeTargets.All)] public class RegisterAttribute : Attribute { public RegisterAttribute(string name) { } }
    [AttributeUsage(AttributeTargets.All)] public class PreserveAttribute : Attribute { public bool AllMembers { get; set; } }
    [AttributeUsage(AttributeTargets.All)] public class GeneratedEnumAttribute : Attribute { }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public bool Exported { get; set; }
        public bool NoHistory { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
    }

    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }

    public class Application : Context
    {
        internal static Application Current;
        public Application() { }
        public Application(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) { }
        public static Context Context => Current;
        public virtual void OnCreate() { }
    }

    public partial class Activity : Context
    {
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        bool resumed, stopped;
        readonly FrameLayout content;

        public Activity()
        {
            content = new FrameLayout(this) { Id = Android.Resource.Id.Content };
            Window = new Window(content);
        }

        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }
        public Window Window { get; }
        public View ContentView => content;
        public Application Application => Application.Current;
        public LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public MenuInflater MenuInflater => new MenuInflater();
        public string Title { get; set; }
        /// <summary>
        /// Always null here; Android returns the view that holds focus.
        /// </summary>
        public View CurrentFocus => null;

        internal void PerformCreate() => OnCreate(null);
        internal virtual void PerformPause() { if (!resumed) return; resumed = false; OnPause(); }
        internal void PerformStop() { if (stopped || IsFinishing) return; stopped = true; OnStop(); }
        internal virtual void PerformResume()
        {
            if (resumed) return;
            if (stopped) { stopped = false; OnRestart(); }
            OnStart();
            OnResume();
            resumed = true;
        }
        internal bool IsResumed => resumed;
        internal virtual void PerformDestroy() { PerformPause(); if (!stopped) OnStop(); OnDestroy(); }
        internal virtual void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);
        internal void DeliverNewIntent(Intent intent) { PerformPause(); OnNewIntent(intent); PerformResume(); }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnNewIntent(Intent intent) { }
        public virtual void OnBackPressed() => Finish();
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults) { }
        /// <summary>
        /// Returns true without passing the event to the window or any view, unlike Android.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) => true;

        public void SetContentView(int layoutResID) { content.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, content, true); }
        public void SetContentView(View view) { content.RemoveAllViews(); content.AddView(view); }
        public T FindViewById<T>(int id) where T : View => content.FindViewById<T>(id);
        public View FindViewById(int id) => content.FindViewById(id);

        public void RunOnUiThread(Action action) { if (Device.OnUiThread) action(); else Device.Post(action); }
        public virtual void Finish() { if (IsFinishing) return; IsFinishing = true; Device.Finish(this); }
        public void FinishAffinity() { foreach (var a in Device.Activities.ToList()) a.Finish(); }
        public void SetResult(Result resultCode, Intent data = null) { ResultCode = resultCode; ResultData = data; }
        public void StartActivityForResult(Intent intent, int requestCode) => Device.Launch(this, intent, requestCode);
        public override string ToString() => GetType().Name;
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        readonly LinearLayout root;
        public Dialog(Context context) { Context = context; root = new LinearLayout(context); Window = new Window(root); }
        public Context Context { get; }
        public Window Window { get; }
        public View ContentView => root;
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; set; } = true;
        public event EventHandler CancelEvent, DismissEvent;

        public void SetCancelable(bool flag) => Cancelable = flag;
        /// <summary>
        /// The flag is ignored here; on Android a touch outside then cancels the dialog.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public void SetContentView(int layoutResID) { root.RemoveAllViews(); LayoutInflater.From(Context).Inflate(layoutResID, root, true); }
        public void SetContentView(View view) { root.RemoveAllViews(); root.AddView(view); }
        public T FindViewById<T>(int id) where T : View => root.FindViewById<T>(id);
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        bool created;
        public virtual void Show()
        {
            if (!created) { created = true; OnCreate(null); }
            IsShowing = true;
            lock (Device.Dialogs) { Device.Dialogs.Remove(this); Device.Dialogs.Add(this); }
        }
        public virtual void Dismiss()
        {
            // As on Android, a dismiss from another thread runs on the UI thread.
            if (!Device.OnUiThread) { Device.Post(Dismiss); return; }
            if (!IsShowing) return;
            IsShowing = false;
            lock (Device.Dialogs) Device.Dialogs.Remove(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
        public virtual void Cancel() { CancelEvent?.Invoke(this, EventArgs.Empty); Dismiss(); }
        internal void AddContent(View view) => root.AddView(view);
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

    public class AlertDialog : Dialog
    {
        internal readonly Dictionary<int, Button> Buttons = new Dictionary<int, Button>();
        public AlertDialog(Context context) : base(context) { }
        public Button GetButton(int whichButton) => Buttons.TryGetValue(whichButton, out var b) ? b : null;

        public class Builder : AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, c => new AlertDialog(c)) { }
            /// <summary>
            /// The theme is ignored here, unlike Android.
            /// </summary>
            public Builder(Context context, int themeResId) : this(context) { }
        }
    }

    // The builder shared by Android.App.AlertDialog and AndroidX.AppCompat.App.AlertDialog.
    public class AlertBuilder<B, D> where B : AlertBuilder<B, D> where D : AlertDialog
    {
        readonly Context context;
        readonly Func<Context, D> create;
        string title, message;
        View customTitle, view;
        bool cancelable = true;
        readonly List<(int which, string text, EventHandler<DialogClickEventArgs> handler)> buttons = new List<(int, string, EventHandler<DialogClickEventArgs>)>();

        protected AlertBuilder(Context context, Func<Context, D> create) { this.context = context; this.create = create; }
        B Me => (B)this;
        public B SetTitle(string value) { title = value; return Me; }
        public B SetTitle(int resId) => SetTitle(context.GetString(resId));
        public B SetCustomTitle(View value) { customTitle = value; return Me; }
        public B SetMessage(string value) { message = value; return Me; }
        public B SetMessage(int resId) => SetMessage(context.GetString(resId));
        public B SetView(View value) { view = value; return Me; }
        public B SetView(int layoutResId) => SetView(LayoutInflater.From(context).Inflate(layoutResId, null));
        public B SetCancelable(bool value) { cancelable = value; return Me; }
        public B SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { this.items = items; itemsHandler = handler; return Me; }
        string[] items;
        EventHandler<DialogClickEventArgs> itemsHandler;
        public B SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((-1, text, handler)); return Me; }
        public B SetPositiveButton(int resId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(context.GetString(resId), handler);
        public B SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((-2, text, handler)); return Me; }
        public B SetNegativeButton(int resId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(context.GetString(resId), handler);
        public B SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { buttons.Add((-3, text, handler)); return Me; }
        public B SetNeutralButton(int resId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(context.GetString(resId), handler);

        public D Create()
        {
            var dialog = create(context);
            dialog.Cancelable = cancelable;
            if (customTitle != null) dialog.AddContent(customTitle);
            else if (title != null) dialog.AddContent(new TextView(context) { Id = Android.Resource.Id.Title, Text = title });
            if (message != null) dialog.AddContent(new TextView(context) { Id = Android.Resource.Id.Message, Text = message });
            if (view != null) dialog.AddContent(view);
            for (int i = 0; items != null && i < items.Length; i++)
            {
                var which = i;
                var item = new TextView(context) { Id = Android.Resource.Id.Text1, Text = items[i] };
                item.Click += (s, e) => { itemsHandler?.Invoke(dialog, new DialogClickEventArgs(which)); dialog.Dismiss(); };
                dialog.AddContent(item);
            }
            foreach (var (which, text, handler) in buttons)
            {
                var button = new Button(context) { Id = Android.Resource.Id.Button1 - 1 - which, Text = text };
                button.Click += (s, e) => { handler?.Invoke(dialog, new DialogClickEventArgs(which)); dialog.Dismiss(); };
                dialog.Buttons[which] = button;
                dialog.AddContent(button);
            }
            return dialog;
        }

        public D Show() { var d = Create(); d.Show(); return d; }
        public void Dispose() { }
    }
}

namespace Android.Content
{
    public interface IDialogInterface { void Dismiss(); void Cancel(); }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
