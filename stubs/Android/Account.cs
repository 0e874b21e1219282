// Stand-in for the parts of Android, the support library and the sign-in SDKs (Facebook, Xamarin.Auth) that the
// account screens call: switches, progress dialogs, swipe layouts, text watchers, drawables, the fingerprint reader,
// Facebook, Twitter and Google sign-in (they answer cancelled).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context) { }
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}

namespace Android.App
{
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }
        /// <summary>
        /// The title and the indeterminate flag are ignored here, while Android's
        /// ProgressDialog.Show also sets the title.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var d = new ProgressDialog(context);
            d.AddContent(new Android.Widget.TextView(context) { Id = Android.Resource.Id.Message, Text = message });
            d.Show();
            return d;
        }
    }
}

namespace Android.Support.V4.Hardware.Fingerprint
{
    // The host's device has a fingerprint reader with one enrolled finger (StandIn.Reader: the host's 'finger').
    public class FingerprintManagerCompat : Java.Lang.Object
    {
        public static FingerprintManagerCompat From(Context context) => new FingerprintManagerCompat();
        /// <summary>
        /// Both answers are fixed true in this stub; the support library asks the device's sensor
        /// and its enrolled fingerprints.
        /// </summary>
        public bool IsHardwareDetected => true;
        public bool HasEnrolledFingerprints => true;
        /// <summary>
        /// Only the latest listener is kept, so a second call replaces the first; the crypto
        /// object, flags and handler are ignored, which the support library uses.
        /// </summary>
        public void Authenticate(CryptoObject crypto, int flags, Android.Support.V4.OS.CancellationSignal cancel, AuthenticationCallback callback, Android.OS.Handler handler) => StandIn.Reader.Listener = (cancel, callback);
        public class CryptoObject : Java.Lang.Object { }
        public class AuthenticationResult : Java.Lang.Object { }
        public abstract class AuthenticationCallback : Java.Lang.Object
        {
            public virtual void OnAuthenticationSucceeded(AuthenticationResult result) { }
            public virtual void OnAuthenticationFailed() { }
            public virtual void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString) { }
        }
    }
}

namespace Android.Support.V4.OS
{
    public class CancellationSignal : Java.Lang.Object
    {
        public bool IsCanceled { get; private set; }
        public void Cancel() => IsCanceled = true;
    }
}

namespace StandIn
{
    // The device's fingerprint reader: a touch answers the app that listens (until it cancels), as the enrolled finger or not.
    public static class Reader
    {
        internal static (Android.Support.V4.OS.CancellationSignal cancel, Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationCallback callback) Listener;
        public static void Touch(bool enrolled)
        {
            var (cancel, callback) = Listener;
            if (callback == null || cancel?.IsCanceled == true) return;
            if (!enrolled) { callback.OnAuthenticationFailed(); return; }
            Listener = default;
            callback.OnAuthenticationSucceeded(new Android.Support.V4.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationResult());
        }
    }
}

namespace Android.Support.V7.App
{
    public class AlertDialog : AndroidX.AppCompat.App.AlertDialog
    {
        public AlertDialog(Context context) : base(context) { }
        public new class Builder : AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, c => new AlertDialog(c)) { }
        }
    }
}

namespace AndroidSwipeLayout
{
    public class SwipeLayout : Android.Widget.FrameLayout
    {
        public SwipeLayout(Context context) : base(context) { }
        public SwipeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Close does nothing in this stub, where the swipe library slides the layout shut.
        /// </summary>
        public void Close() { }
        public bool SwipeEnabled { get; set; } = true;
        public event EventHandler Opening;
    }
}

namespace Org.Json
{
    public class JSONObject : Java.Lang.Object
    {
        readonly string json;
        /// <summary>
        /// The text is kept unparsed, so invalid JSON is accepted and ToString gives it back
        /// verbatim; Android's JSONObject parses it and throws JSONException on bad input.
        /// </summary>
        public JSONObject(string json) { this.json = json; }
        public override string ToString() => json;
    }
}

namespace Xamarin.Facebook
{
    public interface ICallbackManager { bool OnActivityResult(int requestCode, int resultCode, Intent data); }
    public static class CallbackManagerFactory
    {
        /// <summary>
        /// Always false here, so no activity result reaches the Facebook callbacks, as the SDK's
        /// manager would do for its own requests.
        /// </summary>
        class Manager : ICallbackManager { public bool OnActivityResult(int requestCode, int resultCode, Intent data) => false; }
        public static ICallbackManager Create() => new Manager();
    }
    public interface IFacebookCallback { void OnCancel(); void OnError(FacebookException error); void OnSuccess(Java.Lang.Object result); }
    public class FacebookException : Exception { public FacebookException(string message) : base(message) { } }
    public class AccessToken : Java.Lang.Object { public string Token { get; set; } }
    public class GraphResponse : Java.Lang.Object { }
    public class GraphRequest : Java.Lang.Object
    {
        public interface IGraphJSONObjectCallback { void OnCompleted(Org.Json.JSONObject p0, GraphResponse p1); }
        public Bundle Parameters { get; set; }
        public static GraphRequest NewMeRequest(AccessToken token, IGraphJSONObjectCallback callback) => new GraphRequest();
        /// <summary>
        /// Nothing is sent and the callback given to NewMeRequest is dropped, so OnCompleted never
        /// runs; the Facebook SDK runs the request and calls it.
        /// </summary>
        public void ExecuteAsync() { }
    }
}

namespace Xamarin.Facebook.Login
{
    public class LoginResult : Java.Lang.Object { public AccessToken AccessToken { get; set; } }
    // Facebook sign-in answers cancelled.
    public class LoginManager : Java.Lang.Object
    {
        public static LoginManager Instance { get; } = new LoginManager();
        IFacebookCallback callback;
        public void RegisterCallback(ICallbackManager manager, IFacebookCallback callback) => this.callback = callback;
        public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions) => callback?.OnCancel();
    }
}

namespace Xamarin.Auth
{
    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account) { Account = account; }
        public Account Account { get; }
        public bool IsAuthenticated => Account != null;
    }
    public class AuthenticatorErrorEventArgs : EventArgs { public string Message { get; set; } }

    // Twitter sign-in answers cancelled: the page is sent to the browser and the authenticator completes without an account.
    public class OAuth1Authenticator
    {
        readonly Uri authorizeUrl;
        public OAuth1Authenticator(string consumerKey, string consumerSecret, Uri requestTokenUrl, Uri authorizeUrl, Uri accessTokenUrl, Uri callbackUrl) { this.authorizeUrl = authorizeUrl; }
        public bool AllowCancel { get; set; }
        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;
        public event EventHandler<AuthenticatorErrorEventArgs> Error;
        public Intent GetUI(Context context)
        {
            StandIn.Device.Post(() => Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null)));
            return new Intent(Intent.ActionView, Android.Net.Uri.Parse(authorizeUrl.ToString()));
        }
    }

    public class OAuth1Request
    {
        public OAuth1Request(string method, Uri url, IDictionary<string, string> parameters, Account account) { }
        /// <summary>
        /// No request is sent and every response text is an empty JSON object; Xamarin.Auth sends
        /// the signed request.
        /// </summary>
        public Task<Response> GetResponseAsync() => Task.FromResult(new Response());
    }
    public class Response { public string GetResponseText() => "{}"; }
}

namespace Android.App
{
    public partial class Activity
    {
        /// <summary>
        /// Any id gives a new blank drawable, even one that names no resource; Android throws
        /// Resources.NotFoundException there.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => new Android.Graphics.Drawables.Drawable();
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }
    }
}

namespace AndroidX.Core.Content
{
    public static class ResourcesCompat
    {
        public static Android.Graphics.Drawables.Drawable GetDrawable(Android.Content.Res.Resources res, int id, Java.Lang.Object theme) => new Android.Graphics.Drawables.Drawable();
    }
}

namespace Android.Text
{
    public interface IEditable : Java.Lang.ICharSequence { }
    public interface ITextWatcher
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }
}

namespace Android.Gms.Auth.Api
{
    // Google sign-in: its page (Device.Launch) answers cancelled, so the result holds no account.
    public static class Auth
    {
        public static GoogleSignInApi GoogleSignInApi { get; } = new GoogleSignInApi();
    }
    public class GoogleSignInApi
    {
        public const string Action = "com.google.android.gms.auth.GOOGLE_SIGN_IN";
        public GoogleSignInResult GetSignInResultFromIntent(Intent data) => new GoogleSignInResult();
    }
    public class GoogleSignInResult
    {
        public GoogleSignInAccount SignInAccount { get; }
        public bool IsSuccess => SignInAccount != null;
    }
    public class GoogleSignInAccount { public string IdToken { get; set; } public string Email { get; set; } }
}

namespace Android.Gms.Auth.Api.Phone
{
    // The SMS retriever starts and waits; an SMS reaches the app only as a broadcast (StandIn.Broadcasts).
    public static class SmsRetriever
    {
        public const string ExtraStatus = "com.google.android.gms.auth.api.phone.EXTRA_STATUS", ExtraSmsMessage = "com.google.android.gms.auth.api.phone.EXTRA_SMS_MESSAGE";
        public const string SendPermission = "com.google.android.gms.auth.api.phone.permission.SEND";
        public static SmsRetrieverClient GetClient(Context context) => new SmsRetrieverClient();
    }
    public class SmsRetrieverClient : Java.Lang.Object
    {
        public Android.Gms.Tasks.Task StartSmsRetriever() => new Android.Gms.Tasks.Task(null);
    }
}

namespace StandIn
{
    public static class Sms
    {
        // An SMS reaches the phone: the retriever broadcasts it, as Play services do, to the app's receivers.
        public static void Deliver(string text)
        {
            var intent = new Intent("com.google.android.gms.auth.api.phone.SMS_RETRIEVED").PutExtra(Android.Gms.Auth.Api.Phone.SmsRetriever.ExtraSmsMessage, text);
            intent.Extras.Put(Android.Gms.Auth.Api.Phone.SmsRetriever.ExtraStatus, new Android.Gms.Common.Apis.Statuses { StatusCode = Android.Gms.Common.Apis.CommonStatusCodes.Success });
            Broadcasts.Send(Android.App.Application.Context, intent);
        }
    }
}

namespace Android.Gms.Common.Apis
{
    public class Statuses : Java.Lang.Object { public int StatusCode { get; set; } }
    public static class CommonStatusCodes { public const int Success = 0, Timeout = 15; }
}

namespace Android.App
{
    public static class IntentFilterPriority { public const int HighPriority = 1000; }
}

namespace Java.Lang
{
    public class Exception : System.Exception { }
}

namespace Android.Text
{
    [Flags] public enum InputTypes { ClassText = 1, ClassNumber = 2 }
}
