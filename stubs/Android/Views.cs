// Stand-in for Mono.Android's Android.Views: views that keep their state (id, visibility, enabled, children,
// listeners, Click events), the window, menus, and a LayoutInflater that builds the view tree from the app's
// layout XML (tags map to the stand-in's widget classes or to the app's own view classes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using StandIn;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
    [Flags] public enum WindowManagerFlags { TranslucentStatus = 0x4000000, DrawsSystemBarBackgrounds = unchecked((int)0x80000000), KeepScreenOn = 0x80 }
    [Flags] public enum GravityFlags { Left = 3, Right = 5, Top = 48, Bottom = 80, CenterVertical = 16, CenterHorizontal = 1, Center = 17, Start = 0x800003, End = 0x800005 }
    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, TextEnd = 3, Center = 4 }
    public enum WindowFeatures { NoTitle = 1 }
    [Flags] public enum SoftInput { AdjustResize = 0x10, AdjustPan = 0x20, StateHidden = 2, StateAlwaysHidden = 3 }

    public interface IViewParent { }

    public class View : Java.Lang.Object
    {
        static int nextId = 1;
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }

        public Context Context { get; }
        public Android.Content.Res.Resources Resources => Context.Resources;
        /// <summary>
        /// An unset id is 0 here, where Android reports View.NoId (-1); FindViewById treats 0 as no
        /// match.
        /// </summary>
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public float Alpha { get; set; } = 1;
        public Java.Lang.Object Tag { get; set; }
        public IViewParent Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        /// <summary>
        /// Sizes are fixed at 0 because no measure or layout pass runs; on Android they hold pixels
        /// once the view is laid out.
        /// </summary>
        public int Width => 0;
        public int Height => 0;
        public int MeasuredHeight => 0;
        public int MeasuredWidth => 0;
        public Drawable Background { get; set; }
        public int Left { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public IBinder WindowToken => null;
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();
        public bool RequestFocus() => Focusable;
        public View FocusSearch(FocusSearchDirection direction) => this;
        public event EventHandler Click;
        public bool HasOnClickListeners => Click != null || listener != null;

        public static int GenerateViewId() => nextId++;
        public void SetOnClickListener(IOnClickListener l) { listener = l; }
        IOnClickListener listener;
        public virtual bool PerformClick()
        {
            // A disabled view refuses the click here, but Android's PerformClick calls the click
            // listener whatever Enabled is.
            if (!Enabled || (Click == null && listener == null)) return false;
            Click?.Invoke(this, EventArgs.Empty);
            listener?.OnClick(this);
            return true;
        }
        public void SetPadding(int left, int top, int right, int bottom) { }
        public void GetLocationInWindow(int[] location) { location[0] = 0; location[1] = 0; }
        public void SetBackgroundColor(Color color) { }
        public void SetBackgroundResource(int resid) { }
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public void RequestLayout() { }
        public void Invalidate() { }
        public bool Post(Action action) { Device.Post(action); return true; }
        public void StartAnimation(Android.Views.Animations.Animation animation) => animation.Run();

        public virtual View FindViewById(int id) => Id == id && id != 0 ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public interface IOnClickListener { void OnClick(View v); }
    }

    public class ViewGroup : View
    {
        readonly List<View> children = new List<View>();
        public ViewGroup(Context context) : base(context) { }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public int ChildCount => children.Count;
        public IEnumerable<View> Children => children;
        /// <summary>
        /// An index past the end gives null, as on Android, but a negative index throws here
        /// instead.
        /// </summary>
        public View GetChildAt(int index) => index < children.Count ? children[index] : null;
        /// <summary>
        /// A child that already has a parent is taken here without the IllegalStateException
        /// Android throws, and its Parent is replaced.
        /// </summary>
        public virtual void AddView(View child) { children.Add(child); child.Parent = new Holder(this); child.LayoutParameters ??= GenerateLayoutParams(); }
        // The layout params that a child of this group gets when it has none.
        public virtual LayoutParams GenerateLayoutParams() => new MarginLayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        /// <summary>
        /// The removed child keeps its Parent here, where Android clears it.
        /// </summary>
        public void RemoveView(View child) => children.Remove(child);
        public void RemoveAllViews() => children.Clear();
        public override View FindViewById(int id) => base.FindViewById(id) ?? children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        internal class Holder : IViewParent { public readonly ViewGroup Group; public Holder(ViewGroup g) { Group = g; } }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1, WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
            public void SetMargins(int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
        }
    }

    // No layout pass runs: the observer never raises its events.
    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;
    }

    public class Window
    {
        internal Window(View decor) { DecorView = decor; }
        public View DecorView { get; }
        public void AddFlags(WindowManagerFlags flags) { }
        public void ClearFlags(WindowManagerFlags flags) { }
        public void SetStatusBarColor(Color color) { }
        public void SetBackgroundDrawable(Drawable drawable) { }
        public void SetSoftInputMode(SoftInput mode) { }
        public void SetBackgroundDrawableResource(int resId) { }
        public void SetDimAmount(float amount) { }
        public bool RequestFeature(WindowFeatures featureId) => true;
    }

    public class MotionEvent : Java.Lang.Object { }

    public interface IMenuItem
    {
        int ItemId { get; }
        Drawable Icon { get; }
        IMenuItem SetIcon(Drawable icon);
        Java.Lang.ICharSequence TitleFormatted => null;
        IMenuItem SetTitle(Android.Text.ISpanned title) => this;
    }

    public interface IMenu
    {
        void Clear();
        int Size();
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id) => null;
        void SetGroupVisible(int group, bool visible) { }
    }

    public class MenuInflater
    {
        /// <summary>
        /// Adds no items, where Android fills the menu from the menu resource.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu) { }
    }

    public class LayoutInflater
    {
        readonly Context context;
        LayoutInflater(Context context) { this.context = context; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public static LayoutInflater FromContext(Context context) => From(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            if (resource == Android.Resource.Layout.SimpleListItem1) return new Android.Widget.TextView(context) { Id = Android.Resource.Id.Text1 };
            var doc = Device.Xml("layout/" + AppResources.Name(resource) + ".xml") ?? Device.Xml("layout/" + AppResources.Alias("layout", resource) + ".xml") ?? throw new InvalidOperationException("no layout " + AppResources.Name(resource));
            var view = Build(doc.Root, root != null && attachToRoot ? root : null);
            if (root != null && !attachToRoot) view.LayoutParameters ??= root.GenerateLayoutParams();
            return attachToRoot && root != null ? root : view;
        }

        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        View Build(XElement e, ViewGroup parent)
        {
            string tag = e.Name.LocalName;
            // With no parent to attach to, this returns null, where Android throws
            // InflateException for a merge root.
            if (tag == "merge") { foreach (var c in e.Elements()) Build(c, parent); return parent; }
            if (tag == "include")
            {
                var included = Inflate(AppResources.Id((string)e.Attribute("layout")), parent, false);
                // Only the include tag's id is carried over; Android also applies its layout_ and
                // visibility attributes to the included view.
                if (e.Attribute(A + "id") != null) included.Id = AppResources.Id((string)e.Attribute(A + "id"));
                parent?.AddView(included);
                return included;
            }
            var view = Create(tag);
            Apply(view, e);
            parent?.AddView(view);
            if (view is ViewGroup group) foreach (var c in e.Elements()) Build(c, group);
            return view;
        }

        View Create(string tag)
        {
            var type = Type.GetType("Android.Widget." + tag) ?? Type.GetType("Android.Views." + tag) ?? Type.GetType("Android.Webkit." + tag)
                ?? AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                    .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && (string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase) || string.Equals("com." + t.FullName, tag, StringComparison.OrdinalIgnoreCase)));
            // An unknown tag becomes a FrameLayout here; Android throws InflateException.
            type ??= typeof(Android.Widget.FrameLayout);
            var ctor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            return ctor != null ? (View)ctor.Invoke(new object[] { context, null }) : (View)Activator.CreateInstance(type, context);
        }

        static void Apply(View v, XElement e)
        {
            string Attr(string name) => (string)e.Attribute(A + name);
            if (Attr("id") != null) v.Id = AppResources.Id(Attr("id"));
            v.Visibility = Attr("visibility") switch { "gone" => ViewStates.Gone, "invisible" => ViewStates.Invisible, _ => ViewStates.Visible };
            if (Attr("enabled") == "false") v.Enabled = false;
            if (v is Android.Widget.TextView tv)
            {
                if (Attr("text") != null) tv.Text = AppResources.Text(Attr("text"));
                if (Attr("hint") != null) tv.Hint = AppResources.Text(Attr("hint"));
            }
            if (v is Android.Widget.CompoundButton cb && Attr("checked") == "true") cb.Checked = true;
        }
    }
}
