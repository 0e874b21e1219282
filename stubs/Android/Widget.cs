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
            // Setting the same text raises nothing here, while Android notifies its text watchers
            // on every SetText, same text or not; null is stored as an empty string.
            set { if (text == (value ?? "")) return; text = value ?? ""; TextChanged?.Invoke(this, new TextChangedEventArgs(text)); }
        }
        /// <summary>
        /// Spans are not kept: reading gives back a SpannedString of the plain text.
        /// </summary>
        public ISpanned TextFormatted { get => new SpannedString(Text); set => Text = value?.ToString(); }
        public string Hint { get; set; }
        public float TextSize { get; set; }
        public GravityFlags Gravity { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) { }
        /// <summary>
        /// Nothing here raises EditorAction; on Android the keyboard's action key raises it.
        /// </summary>
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(Android.Views.InputMethods.ImeAction actionId) { ActionId = actionId; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
        }
        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(ISpanned value, BufferType type) => Text = value?.ToString();
        public void SetText(int resid) => Text = Context.GetString(resid);
        public void SetTextColor(Color color) { }
        public void SetAllCaps(bool allCaps) { }
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) { }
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
        public Android.Text.InputTypes InputType { get; set; }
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
        IOnCheckedChangeListener checkedListener;
        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) { if (checkedListener != null) CheckedChange -= OnListener; checkedListener = listener; if (listener != null) CheckedChange += OnListener; }
        void OnListener(object sender, CheckedChangeEventArgs e) => checkedListener?.OnCheckedChanged(this, e.IsChecked);
        public interface IOnCheckedChangeListener { void OnCheckedChanged(CompoundButton buttonView, bool isChecked); }
        /// <summary>
        /// A disabled button neither toggles nor clicks here, while Android's toggles and calls the
        /// listener regardless. Android also returns true only when a click listener ran, whereas
        /// this returns true whenever the button is enabled.
        /// </summary>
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
        public void SetImageBitmap(Bitmap bm) { }
        /// <summary>
        /// Always the same empty Drawable, whatever image was set; Android gives null when no image
        /// is set, else a drawable for that image.
        /// </summary>
        public Drawable Drawable { get; } = new Drawable();
        public void SetScaleType(ScaleType scaleType) { }
        public sealed class ScaleType { public static readonly ScaleType FitCenter = new ScaleType(), CenterCrop = new ScaleType(); }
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
        public void SmoothScrollTo(int x, int y) { }
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public class LinearLayout : ViewGroup
    {
        public float WeightSum { get; set; }
        public Orientation Orientation { get; set; }
        public void SetGravity(GravityFlags gravity) { }
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public float Weight { get; set; }
        }
    }

    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15 }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public void AddRule(LayoutRules verb) { }
            public void AddRule(LayoutRules verb, int subject) { }
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Any value is kept as given; Android clamps progress to the range 0 to Max.
        /// </summary>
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
        public IListAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter is BaseAdapter old) old.Changed -= Fill;
                adapter = value;
                if (adapter is BaseAdapter b) b.Changed += Fill;
                Fill();
            }
        }
        public int DividerHeight { get; set; }
        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;
        void Fill() => Lists.Fill(this, adapter, (child, i) => child.Click += (s, e) => ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(child, i)));
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public new class LayoutParams : LinearLayout.LayoutParams { public LayoutParams(int width, int height) : base(width, height) { } }
    }

    public class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        public new class LayoutParams : LinearLayout.LayoutParams { public LayoutParams(int width, int height) : base(width, height) { } public int Span { get; set; } }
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
    // Shows no page: keeps the address it was asked to load and tells its client. A tap on it follows the first
    // link of the page (its "back to the app" link): the client may take the new address, else the view loads it.
    public class WebView : View
    {
        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        WebViewClient client = new WebViewClient();
        public string Url { get; private set; }
        public WebSettings Settings { get; } = new WebSettings();
        public void SetWebViewClient(WebViewClient value) => client = value ?? new WebViewClient();
        /// <summary>
        /// Both page callbacks run at once, before LoadUrl returns; Android raises them later on
        /// the UI thread as the page loads.
        /// </summary>
        public void LoadUrl(string url) { Url = url; client.OnPageStarted(this, url, null); client.OnPageFinished(this, url); }
        public void OnPause() { }
        public void OnResume() { }
        public void PauseTimers() { }
        public void ResumeTimers() { }

        public override bool PerformClick()
        {
            if (Url == null || !Url.StartsWith("http")) return false;
            using var http = new System.Net.Http.HttpClient();
            var page = http.GetStringAsync(Url).GetAwaiter().GetResult();
            var link = System.Text.RegularExpressions.Regex.Match(page, "href=\"([^\"]+)\"");
            if (!link.Success) return false;
            var target = new Uri(new Uri(Url), System.Net.WebUtility.HtmlDecode(link.Groups[1].Value)).ToString();
            if (!client.ShouldOverrideUrlLoading(this, target)) LoadUrl(target);
            return true;
        }
        /// <summary>
        /// The chrome client is dropped, so its file chooser is never asked for.
        /// </summary>
        public void SetWebChromeClient(WebChromeClient value) { }
        public void ClearCache(bool includeDiskFiles) { }
        public void ScrollTo(int x, int y) { }
        /// <summary>
        /// No script runs: the callback gets the same fixed value at once, while Android runs the
        /// script and calls back later with its result as JSON.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback) => resultCallback?.OnReceiveValue(new Java.Lang.String("\"\""));
    }
}

namespace Android.Graphics
{
    [Flags] public enum PaintFlags { UnderlineText = 8 }
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2 }
    public class Typeface : Java.Lang.Object { }

    public struct Color
    {
        public static readonly Color Transparent = new Color(0), White = new Color(unchecked((int)0xFFFFFFFF));
        public Color(int argb) { ToArgb = argb; }
        public int ToArgb { get; }
        public static Color ParseColor(string colorString) => new Color(AppResources.Color(colorString));
        public static Color Rgb(int red, int green, int blue) => new Color(unchecked((int)0xFF000000) | red << 16 | green << 8 | blue);
        public static explicit operator int(Color color) => color.ToArgb;
    }

    public class Bitmap : Java.Lang.Object
    {
        public class Config { public static readonly Config Argb8888 = new Config(); }
        public enum CompressFormat { Jpeg = 0, Png = 1, Webp = 2 }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap { Width = width, Height = height };
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap { Width = width, Height = height };
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap { Width = dstWidth, Height = dstHeight };
        public void Recycle() { }
        /// <summary>
        /// Writes nothing to the stream yet returns true; Android writes the encoded image.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, System.IO.Stream stream) => true;
    }

    public static class ImageDecoder
    {
        public class Source : Java.Lang.Object { }
        public static Source CreateSource(Android.Content.ContentResolver cr, Android.Net.Uri uri) => new Source();
        /// <summary>
        /// Gives null, where Android returns the decoded bitmap or throws.
        /// </summary>
        public static Bitmap DecodeBitmap(Source src) => null;
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// Any bytes, even undecodable ones, give a 1 by 1 bitmap; Android returns the image's real
        /// size, or null when the data cannot be decoded.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Width = bitmap.Width; Height = bitmap.Height; }
        public void DrawARGB(int a, int r, int g, int b) { }
        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
        public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
        public int Width { get; }
        public int Height { get; }
    }

    public class PorterDuff
    {
        public enum Mode { SrcAtop, SrcIn, Multiply }
    }

    public class ColorFilter : Java.Lang.Object { }
    public class Xfermode : Java.Lang.Object { }
    public class PorterDuffXfermode : Xfermode { public PorterDuffXfermode(PorterDuff.Mode mode) { } }
    public class Rect : Java.Lang.Object { public Rect(int left, int top, int right, int bottom) { } }
    public class RectF : Java.Lang.Object { public RectF(float left, float top, float right, float bottom) { } }
    public class Paint : Java.Lang.Object
    {
        public bool AntiAlias { get; set; }
        public bool FilterBitmap { get; set; }
        public bool Dither { get; set; }
        public Color Color { get; set; }
        public Xfermode SetXfermode(Xfermode xfermode) => xfermode;
    }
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

    public class ColorDrawable : Drawable { public ColorDrawable(Color color) { } }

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
    public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34 }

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
        public SpannableStringBuilder Append(Java.Lang.Object text, Java.Lang.Object what, SpanTypes flags) { this.text.Append(text?.ToString()); return this; }
        readonly System.Text.StringBuilder text;
        public SpannableStringBuilder(string text) { this.text = new System.Text.StringBuilder(text); }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
        public SpannableStringBuilder Replace(int start, int end, string tb) { text.Remove(start, end - start).Insert(start, tb); return this; }
        public override string ToString() => text.ToString();
    }

    public class TextPaint : Java.Lang.Object { public bool UnderlineText { get; set; } }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        /// <summary>
        /// A null text becomes empty here, whereas Android's constructor throws on null.
        /// </summary>
        public SpannableString(string text) { this.text = text ?? ""; }
        public int Length() => text.Length;
        /// <summary>
        /// Spans are dropped, so the text keeps no style and a ClickableSpan set here is never
        /// clicked.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
        public override string ToString() => text;
    }
}

namespace Android.Text.Style
{
    public class RelativeSizeSpan : Java.Lang.Object { public RelativeSizeSpan(float proportion) { } }

    public abstract class ClickableSpan : Java.Lang.Object
    {
        public abstract void OnClick(View widget);
        public virtual void UpdateDrawState(TextPaint ds) { }
    }
}
