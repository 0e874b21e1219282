// Stand-in for the AndroidX libraries (Fragment, AppCompat, Core, DrawerLayout): fragments get their lifecycle
// calls from their activity, committed transactions run on the UI thread's next pass, dialog fragments show their dialog.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using StandIn;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        public virtual bool UserVisibleHint { get; set; }
        internal int ContainerId;
        internal bool Resumed, Pending;
        internal FragmentManager childManager;

        public FragmentActivity Activity { get; internal set; }
        public Context Context => Activity;
        public View View { get; internal set; }
        public Bundle Arguments { get; set; }
        public bool RetainInstance { get; set; }
        public string Tag { get; internal set; }
        /// <summary>
        /// True for any fragment without an activity, including one never added; in AndroidX a
        /// fragment is detached only after a Detach on a transaction.
        /// </summary>
        public bool IsDetached => Activity == null;
        public bool IsAdded => Activity != null;
        public FragmentManager FragmentManager { get; internal set; }
        public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(Activity, () => View);
        public LayoutInflater LayoutInflater => LayoutInflater.From(Activity);
        public Android.Content.Res.Resources Resources => Activity.Resources;

        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException("fragment not attached");
        public string GetString(int resId) => Activity.GetString(resId);
        public string GetString(int resId, params object[] formatArgs) => Activity.GetString(resId, formatArgs);
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);
        // The result comes back to this fragment (and to its activity).
        public void StartActivityForResult(Intent intent, int requestCode) { if (Activity is FragmentActivity a) a.Waiting[requestCode] = this; Activity.StartActivityForResult(intent, requestCode); }

        public virtual void OnAttach(Context context) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnSaveInstanceState(Bundle outState) { }

        internal void Resume() { if (Resumed) return; Resumed = true; OnStart(); OnResume(); childManager?.Resume(); }
        internal void Pause() { if (!Resumed) return; childManager?.Pause(); Resumed = false; OnPause(); OnStop(); }
        internal void Destroy()
        {
            childManager?.Destroy();
            if (Resumed) { Resumed = false; OnPause(); OnStop(); }
            OnDestroyView(); OnDestroy(); OnDetach();
            (View?.Parent as ViewGroup.Holder)?.Group.RemoveView(View);
            Activity = null;
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity host;
        readonly Func<View> root;
        readonly List<Fragment> fragments = new List<Fragment>();
        internal FragmentManager(FragmentActivity host, Func<View> root) { this.host = host; this.root = root; }
        internal FragmentActivity Host => host;
        bool creating;

        public IList<Fragment> Fragments => fragments.ToList();
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
        public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.ContainerId == id);

        internal void Add(int containerId, Fragment f, string tag, bool replace)
        {
            var container = root()?.FindViewById(containerId) as ViewGroup;
            if (replace) foreach (var old in fragments.Where(o => o.ContainerId == containerId).ToList()) Remove(old);
            fragments.Add(f);
            f.Activity = host; f.FragmentManager = this; f.Tag = tag; f.ContainerId = containerId;
            f.OnAttach(host);
            f.OnCreate(f.Arguments);
            // a child added before its parent's view, or a fragment added into the view another one is making: attached with that view
            if (root() == null || (container == null && creating)) f.Pending = true;
            else Attach(f, container);
        }

        internal void AttachPending()
        {
            foreach (var f in fragments.Where(f => f.Pending).ToList()) if (f.Pending) { f.Pending = false; Attach(f, root()?.FindViewById(f.ContainerId) as ViewGroup); }
        }

        internal void Attach(Fragment f, ViewGroup container)
        {
            var wasCreating = creating;
            creating = true;
            f.View = f.OnCreateView(LayoutInflater.From(host), container, null);
            creating = wasCreating;
            if (f.View != null) { container?.AddView(f.View); f.OnViewCreated(f.View, null); f.childManager?.AttachPending(); AttachPending(); }
            f.OnActivityCreated(null);
            if (host.IsResumed) f.Resume();
        }

        internal void Remove(Fragment f) { fragments.Remove(f); f.Destroy(); }
        internal void Resume() { foreach (var f in fragments.Where(f => !f.Pending).ToList()) f.Resume(); }
        internal void Pause() { foreach (var f in fragments.ToList()) f.Pause(); }
        internal void Destroy() { foreach (var f in fragments.ToList()) Remove(f); }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> steps = new List<Action>();
        internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag = null) { steps.Add(() => manager.Add(containerViewId, fragment, tag, true)); return this; }
        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag = null) { steps.Add(() => manager.Add(containerViewId, fragment, tag, false)); return this; }
        public FragmentTransaction Remove(Fragment fragment) { steps.Add(() => manager.Remove(fragment)); return this; }
        // As on Android, the transaction runs on a later pass of the UI thread.
        public int Commit() { Device.Post(() => { foreach (var s in steps) s(); }); return 0; }
        public int CommitAllowingStateLoss() => Commit();
        /// <summary>
        /// Nothing is recorded, so a back press does not reverse the transaction as it would with
        /// the AndroidX back stack.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) => this;
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }
        public bool Cancelable { get; set; } = true;
        public bool ShowsDialog { get; set; } = true;
        public const int StyleNormal = 0, StyleNoTitle = 1;
        /// <summary>
        /// Style and theme are ignored in this stub; AndroidX applies them to the dialog it
        /// creates.
        /// </summary>
        public void SetStyle(int style, int theme) { }
        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);
        public virtual void OnCancel(IDialogInterface dialog) { }

        /// <summary>
        /// The dialog is shown at once and the fragment is never put in the manager's list, so
        /// FindFragmentByTag does not find it; AndroidX adds it through a committed transaction
        /// under the tag.
        /// </summary>
        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Host; FragmentManager = manager; Tag = tag;
            OnAttach(Activity);
            OnCreate(Arguments);
            Dialog = OnCreateDialog(null);
            Dialog.Cancelable = Cancelable;
            View = OnCreateView(LayoutInflater, null, null);
            if (View != null) { Dialog.SetContentView(View); OnViewCreated(View, null); childManager?.AttachPending(); }
            // As on Android, the fragment is removed after the dismiss, on a later frame of the UI thread.
            Dialog.DismissEvent += (s, e) => System.Threading.Tasks.Task.Delay(16).ContinueWith(_ => Device.Post(() => { if (Activity != null) Destroy(); }));
            Dialog.CancelEvent += (s, e) => OnCancel(Dialog);
            Dialog.Show();
            Resume();
        }

        public virtual void Dismiss() => Dialog?.Dismiss();
        public void DismissAllowingStateLoss() => Dialog?.Dismiss();
    }

    public class FragmentActivity : Activity
    {
        FragmentManager manager;
        public FragmentManager SupportFragmentManager => manager ??= new FragmentManager(this, () => ContentView);
        internal override void PerformResume() { base.PerformResume(); manager?.Resume(); }
        internal override void PerformPause() { manager?.Pause(); base.PerformPause(); }
        internal override void PerformDestroy() { manager?.Destroy(); base.PerformDestroy(); }
        internal readonly Dictionary<int, Fragment> Waiting = new Dictionary<int, Fragment>();
        internal override void DeliverResult(int requestCode, Result resultCode, Intent data)
        {
            base.DeliverResult(requestCode, resultCode, data);
            if (Waiting.Remove(requestCode, out var f) && f.Activity != null) f.OnActivityResult(requestCode, resultCode, data);
        }
    }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }
        /// <summary>
        /// The toolbar is ignored and the action bar's setters do nothing in this stub, while
        /// AppCompat shows the toolbar as the action bar.
        /// </summary>
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) => SupportActionBar = new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { }
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetHomeAsUpIndicator(int resId) { }
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        public AlertDialog(Context context) : base(context) { }
        public new class Builder : AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, c => new AlertDialog(c)) { }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class AppCompatImageButton : Android.Widget.ImageButton
    {
        public AppCompatImageButton(Context context) : base(context) { }
    }
}

namespace AndroidX.Core.Content
{
    public static class FileProvider
    {
        /// <summary>
        /// The uri is made only from the authority and the file name; AndroidX maps the path
        /// through the provider's configured roots and throws IllegalArgumentException for a file
        /// outside them.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Android.Net.Uri.Parse("content://" + authority + "/" + System.IO.Path.GetFileName(file.AbsolutePath));
    }

    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
        /// <summary>
        /// Any id gives a new blank drawable here, unlike AndroidX, which loads the resource.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => new Android.Graphics.Drawables.Drawable();
        // The host grants no runtime permission.
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Denied;
    }
}

namespace AndroidX.Core.Content.PM
{
    public static class PackageInfoCompat
    {
        public static long GetLongVersionCode(PackageInfo info) => info.LongVersionCode;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        // The permission dialog answers "deny".
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            Device.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Denied).ToArray()));
    }
}

namespace AndroidX.Core.View
{
    public static class GravityCompat { public const int Start = 0x800003; }
}

namespace AndroidX.Core.Content.Resources { public static class ResourcesCompat { } }
namespace AndroidX.Core.Graphics { public static class ColorUtils { } }
namespace AndroidX.Collection { public class LruCache : Java.Lang.Object { } }
namespace Android.Service.Autofill { public abstract class AutofillService : Java.Lang.Object { } }

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        bool open;
        /// <summary>
        /// One flag serves every gravity in this stub; DrawerLayout tracks each drawer by its
        /// gravity and throws when no drawer has that gravity.
        /// </summary>
        public bool IsDrawerOpen(int gravity) => open;
        public void OpenDrawer(int gravity) => open = true;
        public void CloseDrawers() => open = false;
    }
}
