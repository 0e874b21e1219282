// Stand-in for Android's keyboard, focus, web view client, date picker and other small widget pieces the top-up
// screens use: the keyboard is never shown, the web view's client hears of the pages the web view loads, the date
// picker dialog is a date field (android:input) the host types into and an OK button (button1).
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Views.InputMethods
{
    public enum ShowFlags { Implicit = 1, Forced = 2 }
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
    public enum ImeAction { Done = 6, Next = 5 }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool ShowSoftInput(View view, ShowFlags flags) => false;
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android.Views
{
    public interface IBinder { }
    public enum FocusSearchDirection { Down = 130 }
}

namespace Android.Net.Http
{
    public class SslError : Java.Lang.Object { }
}

namespace Android.Webkit
{
    public interface IWebResourceRequest { Android.Net.Uri Url { get; } }

    public class SslErrorHandler : Java.Lang.Object
    {
        public void Cancel() { }
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android 13; wv)";
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) { }
    }
}

namespace Android.Widget
{
    // The date as text (dd/MM/yyyy): the host types it.
    public class DatePicker : EditText
    {
        public DatePicker(Context context) : base(context) { Id = Android.Resource.Id.Input; }
    }
}

namespace Android.App
{
    // A date picker dialog: a date field (id android:input) and an OK button (button1) that hands the date on.
    public class DatePickerDialog : AlertDialog
    {
        public interface IOnDateSetListener { void OnDateSet(Android.Widget.DatePicker view, int year, int month, int dayOfMonth); }

        public DatePickerDialog(Context context, int themeResId, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base(context)
        {
            var picker = new Android.Widget.DatePicker(context) { Text = $"{dayOfMonth:00}/{month + 1:00}/{year}" };
            AddContent(picker);
            var ok = new Android.Widget.Button(context) { Id = Android.Resource.Id.Button1, Text = "OK" };
            ok.Click += (s, e) =>
            {
                Dismiss();
                if (System.DateTime.TryParseExact(picker.Text, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out var d))
                    listener?.OnDateSet(picker, d.Year, d.Month - 1, d.Day);
            };
            AddContent(ok);
        }
    }
}
