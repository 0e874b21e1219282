/*
 * Hosts a WebView that loads the URL from the intent extra EXTRA_KEY_URL and reports page start,
 * page finish and each navigation to abstract hooks on subclasses. OnCreate reads the extra first,
 * then lays out the view, sets up the toolbar with a back icon and loads the URL. Only after that
 * does it hand over to ContinueWithActivityCreation. The nested client toggles the progress bar
 * around each page load and forwards URLs to HandleRedirect. The WebView's pause and resume calls
 * follow the activity lifecycle.
 */
using System.Threading.Tasks;
using Android.OS;
using ZalraLin.RenlaRia.Common;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;
using Android.Net.Http;
using Android.Runtime;
using ZalraLin.RenlaRia.Client.Droid.MainApp.Recharge.Activities;

namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Abstracts.Latest
{
    public abstract class BaseWebviewActivity : BaseUserActivity
    {
        public const string EXTRA_KEY_URL = "EXTRA_KEY_URL";

        string Url;
        WebView webView;
        MyWebviewClient webViewClient;

        protected abstract void ContinueWithActivityCreation(Bundle savedInstanceState);
        protected abstract string GetToolbarTitle();
        protected abstract void HandleRedirect(string url);
        protected abstract void HandleOnPageFinished();
        protected abstract void HandleOnPageStarted();

        protected override bool AllowSemaphoreAlert => false;

        protected override string ToolbarTitle => GetToolbarTitle();

        protected virtual int GetActivityViewId() { return Resource.Layout.basewebviewactivitylayout; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Runs before base.OnCreate, so Url is set before base setup; without extras it stays
            // null.
            EvaluateExtras();
            base.OnCreate(savedInstanceState);
            SetContentView(GetActivityViewId());
            webView = FindViewById<WebView>(Resource.Id.wvParcellizedContent);
            InitToolbarComponents();
            Reload(Url);
            ContinueWithActivityCreation(savedInstanceState);
        }

        protected override void OnPause()
        {
            // PauseTimers acts process-wide, on every WebView in the app, until ResumeTimers is
            // called in OnResume.
            webView.OnPause();
            webView.PauseTimers();
            base.OnPause();
        }

        protected override void OnResume()
        {
            base.OnResume();
            webView.OnResume();
            webView.ResumeTimers();
        }

        public void Reload(string url)
        {
            // Each call builds a new client bound to the platform progress view id, so only the
            // latest client gets callbacks.
            ProgressBar progress = FindViewById<ProgressBar>(Android.Resource.Id.Progress);

            webViewClient = new MyWebviewClient(this, progress);
            webView.SetWebViewClient(webViewClient);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            // Removes the "; wv" token that marks the user agent as an embedded WebView.
            webView.Settings.UserAgentString = webView.Settings.UserAgentString.Replace("; wv", "");
            webView.LoadUrl(url);
        }

        protected override void InitToolbarComponents()
        {
            base.InitToolbarComponents();
            AddBackToolbarIcon();
        }

        /// <summary>
        /// The toolbar home button finishes the activity directly.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.Finish();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        void EvaluateExtras()
        {
            if (Intent.Extras != null)
            {
                // Bundle.GetString returns null when the key is absent.
                Url = Intent.Extras.GetString(EXTRA_KEY_URL);
            }
        }

        class MyWebviewClient : WebViewClient
        {
            public BaseWebviewActivity mActivity;
            ProgressBar progressBar;

            public MyWebviewClient(BaseWebviewActivity mActivity, ProgressBar progress)
            {
                this.mActivity = mActivity;
                progressBar = progress;
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                // Invisible rather than Gone, so the bar keeps its layout space.
                progressBar.Visibility = ViewStates.Invisible;
                mActivity.HandleOnPageFinished();
            }

            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);

                progressBar.Visibility = ViewStates.Visible;
                mActivity.HandleOnPageStarted();
            }
        
            [System.Obsolete]
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                // Both overloads pass false for the PDF flag, so each navigation goes to the
                // activity's HandleRedirect, and the base result is returned so loading follows
                // the default behaviour.
                HandleRedirect(url, false);
                return base.ShouldOverrideUrlLoading(view, url);
            }

            public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
            {
                HandleRedirect(request.Url.ToString(), false);
                return base.ShouldOverrideUrlLoading(view, request);
            }

            public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
            {
                // Any SSL error cancels the load instead of proceeding.
                handler.Cancel();
            }

            void HandleRedirect(string url, bool flagForPdf)
            {
                // Every "?" is removed before the URL is forwarded, so "a.html?x=1" becomes
                // "a.htmlx=1".
                url = url.Replace("?", "");
                if (url.Contains(".pdf") & flagForPdf)
                {
                    HandlePdfUrlAsyncRedirect(url);
                }
                else
                {
                    mActivity.HandleRedirect(url);
                }
            }

            async Task HandlePdfUrlAsyncRedirect(string url)
            {
                var pdfManager = PdfManager.NewInstance(mActivity);
                var pdfInBytes = await pdfManager.DownloadPdfAsync(url);
                pdfManager.ShowInvoicePdf(pdfInBytes,"pdfWebview.pdf");
            }
        }
    }
}
