// Stand-in for the list and pager widgets (Android.Widget adapters, AndroidX RecyclerView, ViewPager and
// SwipeRefreshLayout, Material tabs, ConstraintLayout) and for Picasso: lists build one child view per item of
// their adapter (a list item's root view raises ItemClick when tapped), pagers show the fragment of their current
// page, tabs keep their titles. Picasso loads no image: its targets get the failure callback.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Widget
{
    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        internal event Action Changed;
        public abstract int Count { get; }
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
        public override int Count => items.Length;
        public override T this[int position] => items[position];
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = LayoutInflater.From(context).Inflate(resource, parent, false);
            view.FindViewById<TextView>(textViewId).Text = items[position]?.ToString();
            return view;
        }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }
        public AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        IListAdapter adapter;
        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= Render;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += Render;
                Render();
            }
        }

        // One child per item; tapping an item's root view raises ItemClick.
        void Render()
        {
            RemoveAllViews();
            for (int i = 0; i < (adapter?.Count ?? 0); i++)
            {
                int position = i;
                var item = adapter.GetView(i, null, this);
                item.Click += (s, e) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, item, position, position));
                AddView(item);
            }
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod { }
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod { public static IMovementMethod Instance { get; } = new LinkMovementMethod(); }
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
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool HasFixedSize { get; set; }
        public int PaddingLeft => 0;
        public int PaddingRight => 0;
        Adapter adapter;
        public Adapter GetAdapter() => adapter;
        public void SetAdapter(Adapter value)
        {
            if (adapter != null) adapter.Changed -= Render;
            adapter = value;
            if (adapter != null) adapter.Changed += Render;
            Render();
        }
        public void SetLayoutManager(LayoutManager layout) { }
        public void SetItemViewCacheSize(int size) { }

        void Render()
        {
            RemoveAllViews();
            for (int i = 0; i < (adapter?.ItemCount ?? 0); i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal event Action Changed;
            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public void NotifyDataSetChanged() => Changed?.Invoke();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0, Vertical = 1;
        public LinearLayoutManager(Context context) { }
        public int Orientation { get; set; }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2;
        internal event Action Changed;
        public abstract int Count { get; }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionNone;
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        internal abstract void Show(ViewPager pager, int position);
        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    // Shows the fragment of the current page in the pager.
    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        internal event Action Changed;

        PagerAdapter adapter;
        public PagerAdapter Adapter
        {
            get => adapter;
            set { adapter = value; current = 0; Render(); }
        }

        int current;
        public int CurrentItem
        {
            get => current;
            set { current = value; Render(); foreach (var l in listeners.ToList()) l.OnPageSelected(value); }
        }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        void Render()
        {
            if (adapter != null && current < adapter.Count) adapter.Show(this, current);
            else RemoveAllViews();
            Changed?.Invoke();
        }

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
    }
}

namespace AndroidX.Fragment.App
{
    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        public abstract Fragment GetItem(int position);
        internal override void Show(AndroidX.ViewPager.Widget.ViewPager pager, int position)
        {
            if (pager.Id == 0) pager.Id = Android.Views.View.GenerateViewId();
            manager.BeginTransaction().Replace(pager.Id, GetItem(position)).Commit();
        }
    }
}

namespace Google.Android.Material.Tabs
{
    using AndroidX.ViewPager.Widget;

    // One TextView (android:id/text1) per page of the pager, holding the page title; tapping a tab selects its page.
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
                    var tab = new TextView(Context) { Id = global::Android.Resource.Id.Text1, Text = pager.Adapter.GetPageTitleFormatted(i)?.ToString() };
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
        public void Into(ImageView target) { }
        public void Into(ImageView target, Action onSuccess, Action onError) => onError?.Invoke();
        public void Into(ImageView target, ICallback callback) => callback?.OnError();
        public void Into(ITarget target) => target.OnBitmapFailed(null);
    }
}

namespace Android.Views
{
    public enum Keycode { Back = 4 }
    public class KeyEvent : Java.Lang.Object { }
}

namespace Android.Content
{
    public interface IDialogInterfaceOnKeyListener { bool OnKey(IDialogInterface dialog, Android.Views.Keycode keyCode, Android.Views.KeyEvent e); }
}

namespace Java.Lang
{
    public interface ICharSequence { }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Android.Content.Context context, int id) => AndroidX.Core.Content.ContextCompat.GetColor(context, id);
    }
}

namespace Android.Text.Style
{
    public class TextAppearanceSpan : Java.Lang.Object
    {
        public TextAppearanceSpan(Android.Content.Context context, int appearance) { }
    }
}
