// Stand-in for the list and pager widgets (Android.Widget.BaseAdapter and ArrayAdapter, AndroidX RecyclerView, ViewPager,
// ConstraintLayout, SwipeRefreshLayout, Material tabs), for Picasso and for broadcasts: adapters put one child view per
// item into their list, a pager shows every page of its adapter one under the other, tabs hold the page titles (tapping
// one selects its page), Picasso loads no image (its targets get the failure callback), broadcasts reach the app's
// receivers whose IntentFilter names the action, and those registered at run time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
        public virtual Java.Lang.Object GetItem(int position) => null;
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly int resource, textViewId;
        readonly T[] items;
        public ArrayAdapter(Context context, int resource, int textViewResourceId, T[] objects) { this.context = context; this.resource = resource; textViewId = textViewResourceId; items = objects; }
        public ArrayAdapter(Context context, int resource, T[] objects) : this(context, resource, Android.Resource.Id.Text1, objects) { }
        public new T GetItem(int position) => items[position];
        public override int Count => items.Length;
        public override T this[int position] => items[position];
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is never reused: a new row is inflated on every call, where Android's
            // ArrayAdapter reuses a non-null convertView.
            var view = LayoutInflater.From(context).Inflate(resource, parent, false);
            view.FindViewById<TextView>(textViewId).Text = items[position]?.ToString();
            return view;
        }
    }

    public class AdapterView
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View view, int position) { View = view; Position = position; }
            public View View { get; }
            public int Position { get; }
        }
    }

    public static class Lists
    {
        // Lays out every item of the adapter as a child of the list.
        internal static void Fill(ViewGroup list, IListAdapter adapter, Action<View, int> added = null)
        {
            list.RemoveAllViews();
            for (int i = 0; adapter != null && i < adapter.Count; i++)
            {
                var child = adapter.GetView(i, null, list);
                if (child == null) continue;
                list.AddView(child);
                added?.Invoke(child, i);
            }
        }
    }
}

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
        // A pull down: the host's tap on the layout.
        public override bool PerformClick() { Refreshing = true; Refresh?.Invoke(this, EventArgs.Empty); return true; }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2, PositionUnchanged = -1;
        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => null;
        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj) { }
        public virtual bool IsViewFromObject(View view, Java.Lang.Object obj) => view == obj;
        public virtual int GetItemPosition(Java.Lang.Object obj) => -1;
        public virtual void NotifyDataSetChanged() => Changed?.Invoke();
        internal event Action Changed;
    }

    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        PagerAdapter adapter;
        readonly List<Java.Lang.Object> pages = new List<Java.Lang.Object>();
        int current;
        public event EventHandler<PageSelectedEventArgs> PageSelected;
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        internal event Action Changed;
        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                Clear();
                if (adapter != null) adapter.Changed -= Fill;
                adapter = value;
                if (adapter != null) { adapter.Changed += Fill; Fill(); }
            }
        }

        public int CurrentItem
        {
            get => current;
            // The value is not clamped to the page count, unlike Android's ViewPager, which keeps
            // it between 0 and the last page.
            set { if (current == value) return; current = value; Hint(); PageSelected?.Invoke(this, new PageSelectedEventArgs(value)); foreach (var l in listeners.ToList()) l.OnPageSelected(value); }
        }

        public int OffscreenPageLimit { get; set; }
        public void SetCurrentItem(int item, bool smoothScroll) => CurrentItem = item;

        void Clear()
        {
            for (int i = 0; i < pages.Count; i++) adapter?.DestroyItem(this, i, pages[i]);
            pages.Clear();
            RemoveAllViews();
        }

        void Fill()
        {
            Clear();
            // A pager with no id gets a generated one so that manager.Add and the fragment tags
            // have a container id; Android's fragment pager adapters throw for a pager with no id.
            if (Id == 0) Id = GenerateViewId();
            // Every page is built at once and OffscreenPageLimit is ignored, where Android builds
            // only the current page and its neighbours within that limit; NotifyDataSetChanged
            // here destroys and rebuilds all pages without asking GetItemPosition.
            for (int i = 0; i < adapter.Count; i++) pages.Add(adapter.InstantiateItem(this, i));
            Hint();
            Changed?.Invoke();
        }

        // The fragment of the current page is the one the user sees.
        void Hint()
        {
            for (int i = 0; i < pages.Count; i++)
                if (pages[i] is AndroidX.Fragment.App.Fragment f && f.UserVisibleHint != (i == current)) f.UserVisibleHint = i == current;
        }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }
}

namespace AndroidX.Fragment.App
{
    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorResumeOnlyCurrentFragment = 1;
        readonly FragmentManager manager;
        public FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        /// <summary>
        /// The behavior argument is ignored, so no fragment is held back from resuming as
        /// BehaviorResumeOnlyCurrentFragment would do on Android.
        /// </summary>
        public FragmentStatePagerAdapter(FragmentManager fm, int behavior) : this(fm) { }
        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // GetItem runs for every page on each fill; Android's FragmentPagerAdapter first looks
            // up its fragment by this tag and reattaches it, and detaches rather than removes it
            // in DestroyItem.
            var fragment = GetItem(position);
            manager.Add(container.Id, fragment, "android:switcher:" + container.Id + ":" + position, false);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            if (obj is Fragment f && f.FragmentManager == manager) manager.Remove(f);
        }
    }

    public abstract class FragmentPagerAdapter : FragmentStatePagerAdapter
    {
        public FragmentPagerAdapter(FragmentManager fm) : base(fm) { }
        public FragmentPagerAdapter(FragmentManager fm, int behavior) : base(fm) { }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int Vertical = 1, Horizontal = 0;
        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        Adapter adapter;
        public Adapter GetAdapter() => adapter;
        public void SetAdapter(Adapter value)
        {
            if (adapter != null) adapter.Changed -= Fill;
            adapter = value;
            if (adapter != null) adapter.Changed += Fill;
            Fill();
        }
        LayoutManager layoutManager;
        public LayoutManager GetLayoutManager() => layoutManager;
        public void SetLayoutManager(LayoutManager layout) => layoutManager = layout;
        /// <summary>
        /// Decorations and the cache size are dropped, and both paddings are fixed at 0 whatever
        /// the layout gives.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor) { }
        public bool NestedScrollingEnabled { get; set; }
        public bool HasFixedSize { get; set; }
        public int PaddingLeft => 0;
        public int PaddingRight => 0;
        public void SetItemViewCacheSize(int size) { }

        void Fill()
        {
            RemoveAllViews();
            for (int i = 0; adapter != null && i < adapter.ItemCount; i++)
            {
                // Each item gets its own holder, created and bound once per fill, whatever the
                // layout manager, which is only stored; Android's RecyclerView shows nothing
                // without a layout manager and binds only the rows on screen, recycling their
                // holders.
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal event Action Changed;
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView) { }
            public void NotifyDataSetChanged() => Changed?.Invoke();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
        public abstract class ItemDecoration : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Vertical = 1, Horizontal = 0;
        public LinearLayoutManager(Context context) { Orientation = Vertical; }
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; }
        public int Orientation { get; set; }
    }
}

namespace Google.Android.Material.Tabs
{
    using AndroidX.ViewPager.Widget;

    // One TextView (android:id/tabs) per page of the pager, holding the page title; tapping a tab selects its page.
    public class TabLayout : ViewGroup
    {
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public void SetupWithViewPager(ViewPager pager)
        {
            void Tabs()
            {
                RemoveAllViews();
                for (int i = 0; i < (pager.Adapter?.Count ?? 0); i++)
                {
                    int page = i;
                    var tab = new global::Android.Widget.TextView(Context) { Id = global::Android.Resource.Id.Tabs, Text = pager.Adapter.GetPageTitleFormatted(i)?.ToString() };
                    tab.Click += (s, e) => pager.CurrentItem = page;
                    AddView(tab);
                }
            }
            pager.Changed += Tabs;
            Tabs();
        }
    }
}

namespace Square.Picasso
{
    public interface ITransformation
    {
        Bitmap Transform(Bitmap source);
        string Key { get; }
    }

    public interface ITarget
    {
        void OnBitmapFailed(Drawable errorDrawable);
        void OnBitmapLoaded(Bitmap bitmap, Picasso.LoadedFrom from);
        void OnPrepareLoad(Drawable placeHolderDrawable);
    }

    public interface ICallback
    {
        void OnSuccess();
        void OnError();
    }

    public class Picasso : Java.Lang.Object
    {
        public enum LoadedFrom { Disk, Memory, Network }
        public static Picasso With(Context context) => new Picasso();
        public RequestCreator Load(string path) => new RequestCreator();
        public RequestCreator Load(Java.IO.File file) => new RequestCreator();
        public RequestCreator Load(Android.Net.Uri uri) => new RequestCreator();
    }

    public enum MemoryPolicy { NoCache = 1, NoStore = 2 }

    public class RequestCreator : Java.Lang.Object
    {
        public RequestCreator Placeholder(int placeholderResId) => this;
        public RequestCreator Error(int errorResId) => this;
        public RequestCreator Transform(ITransformation transformation) => this;
        public RequestCreator MemoryPolicy(MemoryPolicy policy, params MemoryPolicy[] additional) => this;
        /// <summary>
        /// The ImageView is left as it was: neither the placeholder nor the error image set through
        /// Placeholder and Error is shown, as Picasso would show them.
        /// </summary>
        public void Into(Android.Widget.ImageView target) { }
        public void Into(Android.Widget.ImageView target, Action onSuccess, Action onError) => onError?.Invoke();
        public void Into(Android.Widget.ImageView target, ICallback callback) => callback?.OnError();
        public void Into(ITarget target) => target.OnBitmapFailed(null);
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod { public static IMovementMethod Instance { get; } = new LinkMovementMethod(); }
}

namespace Android.Text.Style
{
    public class UnderlineSpan : Java.Lang.Object { }
    public class TextAppearanceSpan : Java.Lang.Object
    {
        public TextAppearanceSpan(Android.Content.Context context, int appearance) { }
    }
}

namespace Java.Lang
{
    public interface ICharSequence { }
}

namespace AndroidX.Core.App
{
    public partial class NotificationManagerCompat
    {
        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();
        /// <summary>
        /// Always true, whatever the user has turned off in the system settings.
        /// </summary>
        public bool AreNotificationsEnabled() => true;
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public int Priority { get; set; }
    }
}

namespace StandIn
{
    public static class Broadcasts
    {
        static readonly List<(BroadcastReceiver receiver, IntentFilter filter)> registered = new List<(BroadcastReceiver, IntentFilter)>();

        public static void Register(BroadcastReceiver receiver, IntentFilter filter) { lock (registered) registered.Add((receiver, filter)); }
        public static void Unregister(BroadcastReceiver receiver) { lock (registered) registered.RemoveAll(r => r.receiver == receiver); }

        // Delivers on the UI thread to the app's manifest receivers and to the registered ones.
        public static void Send(Context context, Intent intent) => Device.Post(() =>
        {
            var receivers = Device.App.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(BroadcastReceiver)) && !t.IsAbstract && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                    && (intent.ComponentType != null ? t == intent.ComponentType : t.GetCustomAttributes<Android.App.IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))))
                .Select(t => (BroadcastReceiver)Activator.CreateInstance(t, true)).ToList();
            // Registered receivers are matched on the action alone, even for an explicit intent,
            // which Android would deliver only to the component it names.
            lock (registered) receivers.AddRange(registered.Where(r => r.filter.Actions.Contains(intent.Action)).Select(r => r.receiver));
            foreach (var r in receivers) r.OnReceive(context, intent);
        });
    }
}

namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
        public readonly List<string> Actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { Actions.Add(action); }
        public void AddAction(string action) => Actions.Add(action);
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
    }
}

namespace Android.Database
{
    public interface ICursor
    {
        bool MoveToFirst();
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
    }
}

namespace Android.Views
{
    public enum Keycode { Back = 4 }
    public class KeyEvent : Java.Lang.Object { }
}

namespace Android.Content
{
    public interface IDialogInterfaceOnKeyListener
    {
        bool OnKey(IDialogInterface dialog, Android.Views.Keycode keyCode, Android.Views.KeyEvent e);
    }
}

namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener { void OnSuccess(Java.Lang.Object result); }
    public interface IOnFailureListener { void OnFailure(Java.Lang.Exception e); }

    // A finished task: its listeners run on the UI thread.
    public class Task : Java.Lang.Object
    {
        readonly Java.Lang.Object result;
        public Task(Java.Lang.Object result) { this.result = result; }
        public Task AddOnSuccessListener(IOnSuccessListener listener) { StandIn.Device.Post(() => listener.OnSuccess(result)); return this; }
        public Task AddOnFailureListener(IOnFailureListener listener) => this;
    }
}

namespace Firebase.Messaging
{
    // The device's push token stays the same across starts of one device.
    public class FirebaseMessaging
    {
        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();
        public Android.Gms.Tasks.Task GetToken() => new Android.Gms.Tasks.Task(StandIn.Notifications.Token());
    }
}
