// Stand-in for Mono.Android's Android.Widget, Android.Graphics(.Drawables) and Android.Text: widgets keep their
// text, checked state and listeners; toasts are recorded for the host to print; bitmaps are sizes only.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using StandIn;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public enum BufferType { Normal, Spannable, Editable }

        string text = "";
        public string Text
        {
            get => text;
            set { if (text == (value ?? "")) return; text = value ?? ""; TextChanged?.Invoke(this, new TextChangedEventArgs(text)); }
        }
        public ISpanned TextFormatted { get => new SpannedString(Text); set => Text = value?.ToString(); }
        public string Hint { get; set; }
        public float TextSize { get; set; }
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void SetTextColor(Color color) { }
        public void SetAllCaps(bool allCaps) { }
        // The watcher hears each change of the text, after the TextChanged handlers.
        public void AddTextChangedListener(Android.Text.ITextWatcher watcher) =>
            TextChanged += (s, e) => { var t = new Java.Lang.String(e.Text); watcher.OnTextChanged(t, 0, 0, e.Text.Length); watcher.AfterTextChanged(null); };
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text) { Text = text; }
        public string Text { get; }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class CompoundButton : Button
    {
        public CompoundButton(Context context) : base(context) { }
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        bool isChecked;
        public bool Checked
        {
            get => isChecked;
            set { if (isChecked == value) return; isChecked = value; CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value)); }
        }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;
        public override bool PerformClick() { if (!Enabled) return false; Checked = !Checked; base.PerformClick(); return true; }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public void SetImageResource(int resId) { }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb, int subject) { }
        }
    }

    public enum LayoutRules { Below = 3 }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public int Progress { get; set; }
    }

    public interface IListAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public class ListView : ViewGroup
    {
        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        IListAdapter adapter;
        // The list shows a view per item of its adapter, built again when the adapter's data change.
        public IListAdapter Adapter { get => adapter; set { adapter = value; if (value is BaseAdapter b) b.Changed += Render; Render(); } }
        public int DividerHeight { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        void Render()
        {
            RemoveAllViews();
            for (int i = 0, n = adapter?.Count ?? 0; i < n; i++)
            {
                int position = i;
                var item = adapter.GetView(i, null, this);
                item.Click += (s, e) => ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(this, item, position, position));
                AddView(item);
            }
        }
    }

    public static class AdapterView
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View parent, View view, int position, long id) { View = view; Position = position; Id = id; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public enum ToastLength { Short = 0, Long = 1 }

    public class Toast : Java.Lang.Object
    {
        readonly string text;
        Toast(string text) { this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));
        public void Show() { lock (Device.Toasts) Device.Toasts.Add(text); }
    }
}

namespace Android.Webkit
{
    // Shows no page: keeps the address it was asked to load.
    public class WebView : View
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public string Url { get; private set; }
        public void LoadUrl(string url) => Url = url;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { ToArgb = argb; }
        public int ToArgb { get; }
        public static Color ParseColor(string colorString) => new Color(AppResources.Color(colorString));
    }

    public class Bitmap : Java.Lang.Object
    {
        public class Config { public static readonly Config Argb8888 = new Config(); }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap { Width = width, Height = height };
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap { Width = width, Height = height };
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap { Width = dstWidth, Height = dstHeight };
    }

    public static class ImageDecoder
    {
        public class Source : Java.Lang.Object { }
        public static Source CreateSource(Android.Content.ContentResolver cr, Android.Net.Uri uri) => new Source();
        public static Bitmap DecodeBitmap(Source src) => null;
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
        public int Width { get; }
        public int Height { get; }
    }

    public class PorterDuff
    {
        public enum Mode { SrcAtop, SrcIn, Multiply }
    }

    public class ColorFilter : Java.Lang.Object { }
    public class PorterDuffColorFilter : ColorFilter { public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { } }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public void SetBounds(int left, int top, int right, int bottom) { }
        public void Draw(Canvas canvas) { }
        public Drawable Mutate() => this;
        public void SetColorFilter(ColorFilter colorFilter) { }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public override int IntrinsicWidth => Bitmap?.Width ?? -1;
        public override int IntrinsicHeight => Bitmap?.Height ?? -1;
    }
}

namespace Android.Text
{
    public interface ISpanned { }
    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }
    public enum SpanTypes { ExclusiveExclusive = 33 }

    public class SpannedString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        public SpannedString(string text) { this.text = text; }
        public override string ToString() => text;
    }

    // Html is shown as its plain text.
    public static class Html
    {
        public static ISpanned FromHtml(string source) => new SpannedString(System.Text.RegularExpressions.Regex.Replace(System.Net.WebUtility.HtmlDecode(
            System.Text.RegularExpressions.Regex.Replace(source ?? "", "<br\\s*/?>", "\n")), "<[^>]+>", ""));
        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);
    }

    public class SpannableStringBuilder : Java.Lang.Object, ISpanned
    {
        readonly System.Text.StringBuilder text;
        public SpannableStringBuilder(string text) { this.text = new System.Text.StringBuilder(text); }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
        public SpannableStringBuilder Replace(int start, int end, string tb) { text.Remove(start, end - start).Insert(start, tb); return this; }
        public override string ToString() => text.ToString();
    }

    public class TextPaint : Java.Lang.Object { public bool UnderlineText { get; set; } }
}

namespace Android.Text.Style
{
    public abstract class ClickableSpan : Java.Lang.Object
    {
        public abstract void OnClick(View widget);
        public virtual void UpdateDrawState(TextPaint ds) { }
    }
}
