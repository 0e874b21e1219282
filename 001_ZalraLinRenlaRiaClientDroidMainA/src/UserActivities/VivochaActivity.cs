/*
 * Hosts a chat page in a WebView, loading the URL from the "url" extra with JavaScript and DOM
 * storage enabled. Closing can take two steps: the close menu item queries the page scope through
 * EvaluateJavascript, and if a survey exists and the conversation holds both Agent and User
 * messages, it asks the page to close itself and waits for another tap. Otherwise, or on that
 * second tap, it clears the WebView cache and cookies and finishes. Results sent back carry
 * isBack, urlBack and requestCode 20 extras, and file uploads from the page go through one pending
 * IValueCallback that OnActivityResult completes.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Dialogs;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.UserActivities
{
    [Activity(Label = "VivochaActivity")]
    public partial class VivochaActivity : BaseUserActivity
    {

        /// <summary>
        /// Sent in the result's requestCode extra; NewSimAssociationActivity checks for the same
        /// value, 20.
        /// </summary>
        public const int REQUEST_CODE_VIVOCHA = 20;

        #region --- PROPERTIES ---

        protected override string ToolbarTitle => GetString(Resource.String.talk_to_renlaria);

        #endregion

        #region --- ATTRIBUTES ---

        /// <summary>
        /// url comes from the "url" extra, or an empty string if that extra is missing, and is
        /// echoed back as urlBack when the user leaves with the home button.
        /// </summary>
        private string title, url;

        /// <summary>
        /// Request code used by the OpenFileChooser overloads; their result is delivered as a
        /// single Uri.
        /// </summary>
        int FILECHOOSER_RESULTCODE = 1;
        /// <summary>
        /// Request code used by OnShowFileChooser; its result goes through
        /// FileChooserParams.ParseResult.
        /// </summary>
        int REQUEST_SELECT_FILE = 100;
        /// <summary>
        /// The single pending upload callback; it is set when a chooser opens and set back to null
        /// once answered, so the next chooser can start.
        /// </summary>
        IValueCallback mUploadMessage;

        IMenu menu;

        //Vivocha
        public bool isSurvey = false;
        /// <summary>
        /// Becomes true after the page is asked to close its survey; the next close tap then clears
        /// data and finishes directly.
        /// </summary>
        public bool isCloseWebView = false;
        public bool isFinished = false;


        WebView wvLocal;
        Bundle webViewBundle;

        ProgressDialog loading;
        private IDismissListener dismissListener;

        #endregion



        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // MyWebViewClient dismisses this dialog each time a page finishes loading.
            loading = MyProgressDialog.CreateSimple(this);
            // The fallback keeps url non-null for LoadUrl and for the urlBack extra.
            url = Intent.GetStringExtra("url") ?? "";
            SetContentView(Resource.Layout.VivochaActivity);

            // Reperimento dei controlli
            this.wvLocal = FindViewById<WebView>(Resource.Id.webView_webView);
            this.isCloseWebView = false;

            InitToolbarComponents();

            SetComponentEvents();

            // A listener that is already set gets its timer stopped; with no listener, nothing
            // happens.
            dismissListener?.StopTimerEvent();
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();

            AddBackToolbarIcon();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Notifies the listener, if there is one, after the base teardown.
            dismissListener?.DismissDialogEvent();
        }

        public void SetDismissListener(IDismissListener dismissListener)
        {
            this.dismissListener = dismissListener;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            this.menu = menu;
            // The base helper sets up the vivocha_close menu resource, and its close group is then
            // made visible.
            SetActionBarOptions(menu, Resource.Menu.vivocha_close);
            this.menu.SetGroupVisible(Resource.Id.close_menu_group, true);
            var close = menu.FindItem(Resource.Id.closeMenu);
            SpannableString s = new SpannableString(close.TitleFormatted.ToString());
            // The span runs from 0 to the full length, so the whole close title is drawn in
            // ViewStyle_Vivocha.
            s.SetSpan(new TextAppearanceSpan(this, Resource.Style.ViewStyle_Vivocha), 0, s.Length(), 0);
            close.SetTitle(s);

            return base.OnPrepareOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case (Android.Resource.Id.Home):
                    // Home returns OK with isBack true and the loaded url; the no-survey close
                    // path returns isBack false with an empty urlBack.
                    Intent goBack = new Intent();
                    goBack.PutExtra("isBack", true);
                    goBack.PutExtra("urlBack", url);
                    goBack.PutExtra("requestCode", REQUEST_CODE_VIVOCHA);
                    SetResult(Result.Ok, goBack);
                    this.Finish();
                    return true;
                case Resource.Id.closeMenu:
                    // Called without await, so the handler returns true at once while the close
                    // logic carries on as the JavaScript answers arrive.
                    CloseButtonClicked();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public async Task CloseButtonClicked()
        {

            // Second close, after the page was already asked to close its survey: wipe cache and
            // cookies and finish, with no result set on this path.
            if (isCloseWebView == true)
            {
                wvLocal.ClearCache(true);
                // The sync manager is started before the cookies are removed, then stopped and
                // synced, so the removal is written out before the activity finishes.
                CookieSyncManager cookieSyncMngr = CookieSyncManager.CreateInstance(this);
                cookieSyncMngr.StartSync();
                CookieManager cookieManager = CookieManager.Instance;
                cookieManager.RemoveAllCookie();
                cookieManager.RemoveSessionCookie();
                cookieSyncMngr.StopSync();
                cookieSyncMngr.Sync();
                this.Finish();
            }
            else
            {
                var existAgent = false;
                var existUser = false;
                var JsResult = string.Empty;

                JavascriptResult jsResult = new JavascriptResult();
                // Each query gets a fresh JavascriptResult and is awaited in turn, because one
                // instance completes its task only once.
                wvLocal.EvaluateJavascript("javascript:angular.element('body').scope().service.survey.length", jsResult);
                JsResult = await jsResult.JsResult;

                // A null or empty answer, for example from a JSON null, skips the survey check,
                // and the chat closes straight away.
                if (!string.IsNullOrEmpty(JsResult))
                {
                    if (int.Parse(JsResult) > 0)
                    {
                        string CountMessages = string.Empty;

                        jsResult = new JavascriptResult();
                        wvLocal.EvaluateJavascript("javascript:angular.element('body').scope().messages.length", jsResult);
                        CountMessages = await jsResult.JsResult;

                        if (!string.IsNullOrEmpty(CountMessages))
                        {
                            if (int.Parse(CountMessages) > 0)
                            {
                                // For example, a length of 3 queries the roles of messages[0]
                                // through messages[2], and seeing both "Agent" and "User" among
                                // them sets isSurvey.
                                for (int i = 0; i < int.Parse(CountMessages); i++)
                                {
                                    string Role = string.Empty;

                                    jsResult = new JavascriptResult();
                                    wvLocal.EvaluateJavascript("javascript:angular.element('body').scope().messages[" + i + "].role", jsResult);
                                    Role = await jsResult.JsResult;

                                    if (Role.Contains("Agent")) existAgent = true;
                                    if (Role.Contains("User")) existUser = true;
                                }
                                // A survey is shown only when both sides took part; a chat with
                                // agent messages alone closes directly.
                                if (existAgent && existUser) isSurvey = true;
                            }
                        }
                    }
                }

                if (isSurvey == true)
                {
                    // Asks the page to close with true and leaves the activity open; the null
                    // callback means no answer is read.
                    wvLocal.EvaluateJavascript("javascript:angular.element('label').scope().close(true);", null);
                    // The next close tap takes the first branch and finishes.
                    isCloseWebView = true;
                }
                else
                {
                    wvLocal.ClearCache(true);
                    CookieSyncManager cookieSyncMngr = CookieSyncManager.CreateInstance(this);
                    cookieSyncMngr.StartSync();
                    CookieManager cookieManager = CookieManager.Instance;
                    cookieManager.RemoveAllCookie();
                    cookieManager.RemoveSessionCookie();
                    cookieSyncMngr.StopSync();
                    cookieSyncMngr.Sync();

                    // Leaving without a survey returns isBack false and an empty urlBack.
                    Intent goBack = new Intent();
                    goBack.PutExtra("isBack", false);
                    goBack.PutExtra("urlBack", "");
                    goBack.PutExtra("requestCode", REQUEST_CODE_VIVOCHA);
                    SetResult(Result.Ok, goBack);
                    this.Finish();
                }
            }
        }

        /// <summary>
        /// Turns the callback-style EvaluateJavascript into an awaitable Task through a
        /// TaskCompletionSource.
        /// </summary>
        private class JavascriptResult : Java.Lang.Object, IValueCallback
        {
            public string Result;
            private TaskCompletionSource<string> source;

            public Task<string> JsResult => source.Task;

            public JavascriptResult()
            {
                source = new TaskCompletionSource<string>();
            }

            public void OnReceiveValue(Java.Lang.Object result)
            {
                var str = ((Java.Lang.String)result).ToString();
                // EvaluateJavascript returns the value as JSON, so a number arrives as 3 and a
                // string as "Agent" in quotes; read back as a string, these become "3" and Agent,
                // and JSON null becomes null.
                Result = JsonConvert.DeserializeObject<string>(str);
                // The task can be completed only once, so each instance serves one evaluation.
                source.SetResult(Result);
            }
        }

        #region --- M E T H O D S ---

        // Assegnamento dati
        protected void SetComponentEvents()
        {
            // Both clients keep this activity so they can reach loading, mUploadMessage and the
            // request codes.
            this.wvLocal.SetWebViewClient(new MyWebViewClient(this));
            this.wvLocal.SetWebChromeClient(new MyWebChromeClient(this));

            // JavaScript must be on both for the page and for the EvaluateJavascript queries in
            // CloseButtonClicked.
            this.wvLocal.Settings.JavaScriptEnabled = true;
            this.wvLocal.Settings.DomStorageEnabled = true;
            this.wvLocal.Settings.JavaScriptCanOpenWindowsAutomatically = true;

            // Load the URL:
            this.wvLocal.LoadUrl(this.url);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == REQUEST_SELECT_FILE)
            {
                // With no pending callback, there is nothing to answer.
                if (mUploadMessage == null)
                    return;

                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // ParseResult turns the result code and intent into the Uri array the callback
                    // expects; below Lollipop nothing is sent and only the reference is cleared.
                    mUploadMessage.OnReceiveValue(WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data));
                }
                mUploadMessage = null;
            }
            else if (requestCode == FILECHOOSER_RESULTCODE)
            {
                if (mUploadMessage == null)
                    return;

                // A cancelled or empty pick sends null, so the page stops waiting.
                Android.Net.Uri result = data == null || resultCode != Result.Ok ? null : data.Data;
                mUploadMessage.OnReceiveValue(result);
                mUploadMessage = null;
            }
        }

        // Classi private

        #region --- M E M B E R S ---
        private class MyWebViewClient : WebViewClient
        {
            public VivochaActivity mActivity;
            public MyWebViewClient(VivochaActivity mActivity)
            {
                this.mActivity = mActivity;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                mActivity.loading.Dismiss();
                // After every page load the view goes back to the top.
                view.ScrollTo(0, 0);
            }
        }

        private class MyWebChromeClient : WebChromeClient
        {
            public VivochaActivity mActivity;

            public MyWebChromeClient(VivochaActivity mActivity)
            {
                this.mActivity = mActivity;
            }

            /// <summary>
            /// Each overload stores the callback and opens a system chooser for any openable file
            /// type under FILECHOOSER_RESULTCODE.
            /// </summary>
            public void OpenFileChooser(IValueCallback uploadMsg, string acceptType)
            {
                mActivity.mUploadMessage = uploadMsg;
                Intent i = new Intent(Intent.ActionGetContent);
                i.AddCategory(Intent.CategoryOpenable);
                i.SetType("*/*");
                mActivity.StartActivityForResult(Intent.CreateChooser(i, "File Browser"), mActivity.FILECHOOSER_RESULTCODE);

            }

            protected void OpenFileChooser(IValueCallback uploadMsg, string acceptType, string capture)
            {
                mActivity.mUploadMessage = uploadMsg;
                Intent i = new Intent(Intent.ActionGetContent);
                i.AddCategory(Intent.CategoryOpenable);
                i.SetType("*/*");
                mActivity.StartActivityForResult(Intent.CreateChooser(i, "File Browser"), mActivity.FILECHOOSER_RESULTCODE);
            }

            protected void OpenFileChooser(IValueCallback uploadMsg)
            {
                mActivity.mUploadMessage = uploadMsg;
                Intent i = new Intent(Intent.ActionGetContent);
                i.AddCategory(Intent.CategoryOpenable);
                i.SetType("*/*");
                mActivity.StartActivityForResult(Intent.CreateChooser(i, "File Chooser"), mActivity.FILECHOOSER_RESULTCODE);

            }

            public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
            {
                // A callback still pending from an earlier chooser is answered with null first,
                // ending that request before the new callback replaces it.
                if (mActivity.mUploadMessage != null)
                {
                    mActivity.mUploadMessage.OnReceiveValue(null);
                    mActivity.mUploadMessage = null;
                }

                mActivity.mUploadMessage = filePathCallback;

                Intent intent = null;
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    // CreateIntent builds the chooser intent from the types the page accepts.
                    intent = fileChooserParams.CreateIntent();
                }
                try
                {
                    // If no app can handle the intent, the callback is dropped and false tells the
                    // WebView that no chooser opened.
                    mActivity.StartActivityForResult(intent, mActivity.REQUEST_SELECT_FILE);
                }
                catch (ActivityNotFoundException)
                {
                    mActivity.mUploadMessage = null;
                    return false;
                }

                // Returning true means the callback will be answered later from OnActivityResult
                // with REQUEST_SELECT_FILE.
                return true;
            }

        }
        #endregion

        #endregion
    }
}
