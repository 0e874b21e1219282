// Stand-in for Android.Webkit's chrome client, value callbacks and cookies, as the chat page uses them
// (the web view and its client are in Widget.cs and Input.cs): cookies are kept by nobody.
using Android.Content;
using Android.Webkit;

namespace Android.Webkit
{
    public interface IValueCallback { void OnReceiveValue(Java.Lang.Object value); }

    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public abstract class FileChooserParams : Java.Lang.Object
        {
            public abstract Intent CreateIntent();
            public static Java.Lang.Object ParseResult(int resultCode, Intent data) => data?.Data;
        }
    }

    public class CookieSyncManager
    {
        public static CookieSyncManager CreateInstance(Context context) => new CookieSyncManager();
        public void StartSync() { }
        public void StopSync() { }
        public void Sync() { }
    }

    public class CookieManager
    {
        public static CookieManager Instance { get; } = new CookieManager();
        public void RemoveAllCookie() { }
        public void RemoveSessionCookie() { }
    }
}
