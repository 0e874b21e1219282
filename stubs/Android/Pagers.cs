// Stand-in for AndroidX ViewPager, Material TabLayout, RecyclerView and SwipeRefreshLayout: a pager shows the page
// of its current item (the others stay hidden), a tab row holds one tab view (id android:tabs) per page, a recycler
// view shows one row per item of its adapter.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionNone = -2, PositionUnchanged = -1;
        public abstract int Count { get; }
        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        internal abstract View Show(ViewPager pager, int position);
    }

    public class ViewPager : ViewGroup
    {
        public ViewPager(Context context) : base(context) { }
        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }
        readonly Dictionary<int, View> pages = new Dictionary<int, View>();
        PagerAdapter adapter;
        int current;
        public PagerAdapter Adapter { get => adapter; set { adapter = value; pages.Clear(); RemoveAllViews(); Select(0); } }
        public int CurrentItem { get => current; set => Select(value); }
        public int OffscreenPageLimit { get; set; }
        public event EventHandler<PageSelectedEventArgs> PageSelected;
        public void SetCurrentItem(int item, bool smoothScroll) => Select(item);

        void Select(int position)
        {
            if (adapter == null || position < 0 || position >= adapter.Count) return;
            bool changed = position != current;
            current = position;
            Post(() =>
            {
                if (adapter == null || current != position) return;
                if (!pages.ContainsKey(position)) pages[position] = adapter.Show(this, position);
                foreach (var p in pages) if (p.Value != null) p.Value.Visibility = p.Key == position ? ViewStates.Visible : ViewStates.Gone;
                if (changed) PageSelected?.Invoke(this, new PageSelectedEventArgs(position));
            });
        }

        public class PageSelectedEventArgs : EventArgs { public PageSelectedEventArgs(int position) { Position = position; } public int Position { get; } }
        public interface IOnPageChangeListener { }
    }
}

namespace AndroidX.Fragment.App
{
    public abstract class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        readonly FragmentManager manager;
        protected FragmentStatePagerAdapter(FragmentManager fm) { manager = fm; }
        public abstract Fragment GetItem(int position);
        internal override View Show(AndroidX.ViewPager.Widget.ViewPager pager, int position)
        {
            var fragment = GetItem(position);
            manager.BeginTransaction().Add(pager.Id, fragment).Commit();
            return fragment.View;
        }
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout : LinearLayout
    {
        public TabLayout(Context context) : base(context) { }
        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void SetupWithViewPager(AndroidX.ViewPager.Widget.ViewPager pager)
        {
            RemoveAllViews();
            for (int i = 0; i < pager.Adapter.Count; i++)
            {
                int position = i;
                var tab = new TextView(Context) { Id = global::Android.Resource.Id.Tabs, Text = pager.Adapter.GetPageTitleFormatted(i)?.ToString() };
                tab.Click += (s, e) => pager.CurrentItem = position;
                AddView(tab);
            }
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        Adapter adapter;
        public Adapter GetAdapter() => adapter;
        public void SetAdapter(Adapter value) { adapter = value; if (value != null) value.Changed = Render; Render(); }
        public void SetLayoutManager(LayoutManager layout) { }
        public bool NestedScrollingEnabled { get; set; }
        public bool HasFixedSize { get; set; }
        void Render()
        {
            RemoveAllViews();
            for (int i = 0; adapter != null && i < adapter.ItemCount; i++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(i));
                adapter.OnBindViewHolder(holder, i);
                AddView(holder.ItemView);
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal Action Changed;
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
        public const int Vertical = 1, Horizontal = 0;
        public LinearLayoutManager(Context context) { }
        public int Orientation { get; set; }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public class SwipeRefreshLayout : FrameLayout
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
    }
}
