/*
 * Turns each backend operation into an HTTP call and unwraps the reply envelope. Public methods
 * choose a path, a verb and whether the call is authenticated, then pass through
 * Get/Post/Put/Delete into Send. Send checks connectivity, builds the URL and query string, calls
 * SendRaw and validates the envelope. SendRaw builds the handler and client, adds the bearer
 * token, consults the response cache for GETs, and retries once with a forced login on 401.
 * EnsureToken logs in under a semaphore when needed, and Send stores the token from any login
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.AppSemplified;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Configs;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.eSim;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaRegalo;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.GigaSpesa;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Help;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Home;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.MIgration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Promotions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Purchases;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.PushNotification;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Store;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TariffPlans;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.TrafficCosts;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.WalletSharing;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Widgets;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Attributes;

namespace ZalraLin.RenlaRia.Common.Proxy.RestServices
{
    /// <summary>
    /// The REST client of the operator's backend: every member of IRenlaRiaServices as an HTTP call.
    /// </summary>
    public abstract class BaseRenlaRiaServices
    {
        #region Paths

        // Relative paths of every call, the one place that names them (stubs/Backend serves exactly these).
        // URL = BaseAddress + RootEndPoint + "/" + Versioning + ["/" + SecurePath when authenticated] + "/" + path.
        // Convention: reads are GET with the request's [QueryStringParameter] properties as query string;
        // actions are POST and setting updates PUT, both with the request as JSON body (plus its query string);
        // removals are DELETE with query string only. Authenticated calls carry "Authorization: Bearer <token>".
        // Widget calls go to BaseWidgetAddress, unauthenticated, with the token in the query string.
        private static class Paths
        {
            /// <summary>
            /// The lite pair is called without authentication; the login reply's token is picked up
            /// by Send like any other login.
            /// </summary>
            public const string PreLoginLite = "lite/prelogin";
            public const string LoginLite = "lite/login";
            public const string Carousel = "carousel";
            public const string Faq = "faq";
            public const string Home = "home";
            public const string HomeSwipe = "home/swipe";
            /// <summary>
            /// Also the target of the automatic login in EnsureToken, through ExecUserLogin.
            /// </summary>
            public const string Login = "login";
            public const string SocialLogin = "login/social";                          // + "/{socialType}"
            public const string SocialAssociation = "users/me/social";                 // + "/{socialType}"
            public const string SocialAssociationSettings = "users/me/social/settings"; // + "/{socialType}"
            public const string Logout = "logout";
            /// <summary>
            /// Same path as SocialAssociation without the suffix. GetAccountList reads it with GET
            /// and DeleteSocialAssociation removes with DELETE.
            /// </summary>
            public const string SocialAccounts = "users/me/social";
            public const string ChatStart = "chat/start";
            public const string ChatUrl = "chat/url";
            public const string RetrieveUsername = "credentials/username";
            public const string RetrieveVerifyNumber = "credentials/verifyNumber";
            public const string RetrieveOtp = "credentials/otp";
            public const string RetrieveMailCode = "credentials/mailCode";
            public const string RetrieveResetPassword = "credentials/resetPassword";
            public const string RetrievePasswordChange = "credentials/passwordChange";
            public const string RegistrationVerifyNumber = "registration/verifyNumber"; // + "/{standard|facebook|google|apple|twitter}"
            public const string RegistrationSendOtp = "registration/sendOtp";           // + "/{standard|facebook|google|apple|twitter|social}"
            public const string RegistrationCheckVerifyCode = "registration/checkVerifyCode";
            public const string RegistrationDo = "registration/doRegistration";
            public const string RegistrationValidatePassword = "registration/validatePassword";
            public const string RegistrationPrivacy = "registration/privacy";
            public const string RegistrationMailInfo = "registration/mailInfo";
            public const string RegistrationAutologin = "registration/autologin";
            public const string SocialCheckNumber = "social/checkNumber";
            public const string SocialCheckNumberFromIcon = "social/checkNumberFromIcon";
            public const string SocialCheckOtp = "social/checkOtp";
            public const string SocialLinkAccount = "social/linkAccount";
            public const string StreetTypes = "configs/streetTypes";
            public const string GoogleRefreshToken = "google/refreshToken";
            public const string GoogleAccessToken = "google/accessToken";
            public const string NotificationsHistory = "notifications/history";
            public const string NotificationToken = "notifications/token";
            public const string Notification = "notifications";
            /// <summary>
            /// The add-on actions are POSTs whose reply carries no data (EmptyResponse); only
            /// success or an exception matters.
            /// </summary>
            public const string AddOnActivation = "promotions/addOns/activate";
            public const string AddOnDeactivation = "promotions/addOns/deactivate";
            public const string AddOns = "promotions/addOns";
            public const string ActivePromotions = "promotions/active";
            public const string AvailablePromotions = "promotions/available";
            public const string AvailablePromotionsSwipe = "promotions/available/swipe";
            public const string PromotionDetails = "promotions/details";
            public const string PromotionActivation = "promotions/activate";
            public const string PromotionDeactivation = "promotions/deactivate";
            public const string LogPromotion = "promotions/log";                       // + "/{LogPromotionEnum}"
            public const string RenewPromotion = "promotions/renew";
            public const string SuspendedPromoDescription = "promotions/suspended/description";
            public const string SimPurchaseInfo = "purchases/sim";
            public const string PinRecharge = "recharge/pin";
            public const string OnlineAmounts = "recharge/online/amounts";
            public const string OnlineRecharge = "recharge/online/execute";
            public const string OnlineRechargePaypal = "recharge/online/paypal";
            public const string OnlineRechargeCreditCard = "recharge/online/creditCard";
            public const string OnlineRechargeInfo = "recharge/online/info";
            public const string CashDeskBarCode = "recharge/cashDesk/barcode";
            public const string CashDeskAmounts = "recharge/cashDesk/amounts";
            public const string CheckPhoneNumber = "recharge/checkNumber";
            public const string RechargeCreditCards = "recharge/creditCards";
            public const string RechargeCardPrivacy = "recharge/creditCards/privacy";
            /// <summary>
            /// One path for two verbs: UpdateAutomaticRecharge PUTs to it and
            /// DeleteAutomaticRecharge DELETEs it.
            /// </summary>
            public const string AutomaticRecharge = "recharge/automatic";
            public const string AutomaticAvailable = "recharge/automatic/available";
            public const string AutomaticAmounts = "recharge/automatic/amounts";
            public const string AutomaticThresholds = "recharge/automatic/thresholds";
            public const string RechargesHistory = "recharge/history";
            /// <summary>
            /// FastRecharge is POSTed to activate and DELETEd to remove; the execute and
            /// activateAndRegister paths are separate calls.
            /// </summary>
            public const string FastRecharge = "recharge/fast";
            public const string FastAvailable = "recharge/fast/available";
            public const string FastAmounts = "recharge/fast/amounts";
            public const string FastRechargeExecute = "recharge/fast/execute";
            public const string FastActivateAndRegister = "recharge/fast/activateAndRegister";
            public const string StoreApps = "store/apps";
            public const string TariffPlans = "tariffPlans/available";
            public const string TariffPlanChange = "tariffPlans/change";
            public const string Balance = "balance";
            public const string TrafficCostsSummary = "trafficCosts/summary";
            public const string TrafficCostsDetail = "trafficCosts/details";
            public const string TrafficCostsChannelDetail = "trafficCosts/details/channels_v1";
            public const string PasswordRecovery = "users/password/recovery";
            public const string PasswordRecoveryChange = "users/password/recoveryChange";
            public const string UsernameRecovery = "users/username/recovery";
            public const string Me = "users/me";
            public const string Contacts = "users/me/contacts";
            public const string Address = "users/me/address";
            public const string Picture = "users/me/picture";
            public const string UserAlerts = "users/me/alerts";
            public const string Password = "users/me/password";
            public const string PopupUpdate = "users/me/popupUpdate";
            /// <summary>
            /// GetSimList reads this path with GET, and DisassociateSim uses DELETE on the same
            /// path with the SIM in the query string.
            /// </summary>
            public const string SimList = "users/me/simList";
            public const string SimNickname = "users/me/simList/nickname";
            public const string SimAlerts = "users/me/simList/alerts";
            public const string SimDefault = "users/me/simList/default";
            public const string SimNotAssociated = "users/me/simList/notAssociated";
            public const string SimAssociationSendSms = "users/me/simList/association/sendSms";
            public const string SimAssociationComplete = "users/me/simList/association/complete";
            /// <summary>
            /// Read with GET by GetCreditCards and removed with DELETE by DeleteCreditCard.
            /// </summary>
            public const string CreditCards = "users/me/creditCards";
            public const string CreditCardRegistrationUrl = "users/me/creditCards/registrationUrl";
            public const string CreditCardRegistrationResult = "users/me/creditCards/registrationResult";
            public const string PaypalRegistrationUrl = "users/me/paypal/registrationUrl";
            public const string RegistrationStep1 = "users/registration/step1/p1verifyNumber";
            public const string RegistrationStep2 = "users/registration/step2";
            public const string RegistrationStep2Sms = "users/registration/step2/sendSms";
            public const string RegistrationStep3 = "users/registration/step3";
            public const string RegistrationCheckPwd = "users/registration/checkPwd";
            /// <summary>
            /// Reached through Send with BaseWidgetAddress rather than the Get helper; see
            /// GetWidgetCounters.
            /// </summary>
            public const string WidgetCounters = "widget/counters";
            public const string WidgetCountersManual = "widget/counters/manual";
            public const string FirebaseRegistration = "firebase/registrazione";
            public const string FirebaseConfirmReading = "firebase/confermalettura";
            public const string FirebaseDelete = "firebase/cancella";
            public const string NotificationList = "firebase/listaNotifiche";
            public const string NotificationRead = "firebase/leggiNotifica";
            public const string NotificationDelete = "firebase/cancellaNotifica";
            public const string MigrationAvailable = "migration/available";
            public const string MigrationDetails = "migration/details";
            public const string WalletSharingInfoButton = "walletSharing/infoButton";
            public const string WalletSharingDetail = "walletSharing/detail";
            public const string WalletSharingConfirm = "walletSharing/confermaConfigurazione";
            public const string GigaSpesaCooperatives = "gigaSpesa/listaCooperative";
            public const string GigaSpesaPopup = "gigaSpesa/popup";
            public const string GigaSpesaActivation = "gigaSpesa/activation";
            public const string GigaRegaloGive = "gigaRegalo/regalaGiga";
            public const string GigaRegaloCheckNumber = "gigaRegalo/checkNumero";
            public const string GigaRegaloTexts = "gigaRegalo/testiSezione";
            public const string RemoveAccountPopup = "removeAccount/popup";
            public const string RemoveAccountConfirmation = "removeAccount/confirmation";
            public const string ESimParam = "esim/param";
        }

        #endregion

        #region Fields

        /// <summary>
        /// Applied in SendRaw only when shortTimeout is set, which here only the widget calls pass
        /// through isTimeout. Other calls keep HttpClient's default timeout.
        /// </summary>
        private const int WIDGET_TIMEOUT_SECONDS = 10;

        /// <summary>
        /// Receives each reply of an automatic login in EnsureToken so the owner can persist it. It
        /// may be null, in which case nothing is saved.
        /// </summary>
        private readonly Action<UserLogin.Response> saveAction;
        /// <summary>
        /// Optional. When null, or when it reports no proxy config, requests go without an explicit
        /// proxy.
        /// </summary>
        private readonly IProxyHandler proxyHandler;
        /// <summary>
        /// A single permit, so at most one automatic login runs at a time. Waiters check the token
        /// again once they get the permit.
        /// </summary>
        private readonly SemaphoreSlim loginLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Together with password, this enables automatic re-login. ExecUserLogin replaces both
        /// after each successful explicit login.
        /// </summary>
        private string username;
        private string password;
        /// <summary>
        /// Bearer token for secure calls. While it is null or empty, secure requests go out without
        /// an Authorization header.
        /// </summary>
        private string token;
        /// <summary>
        /// UTC instant after which HasValidToken turns false. It is DateTime.MaxValue when the
        /// login gave no positive lifetime.
        /// </summary>
        private DateTime tokenExpiry;

        /// <summary>
        /// Null when the shorter constructor is used.
        /// </summary>
        protected IDeviceHandler DeviceHandler { get; }

        /// <summary>
        /// Combined with RootEndPoint, Versioning, SecurePath and the relative path in BuildUrl;
        /// empty segments are skipped there.
        /// </summary>
        protected abstract string BaseAddress { get; }
        protected abstract string RootEndPoint { get; }
        protected abstract string Versioning { get; }
        protected abstract string SecurePath { get; }
        /// <summary>
        /// Widget calls use the same host unless a subclass overrides this.
        /// </summary>
        protected virtual string BaseWidgetAddress => BaseAddress;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves DeviceHandler and proxyHandler null, so CreateHandler never sets a proxy for such
        /// an instance.
        /// </summary>
        protected BaseRenlaRiaServices(string username, string password, Action<UserLogin.Response> saveAction) : this(username, password, saveAction, null, null)
        {
        }

        /// <summary>
        /// No token is set here. The first secure call logs in through EnsureToken if both
        /// credentials are non-empty.
        /// </summary>
        protected BaseRenlaRiaServices(string username, string password, Action<UserLogin.Response> saveAction, IDeviceHandler deviceHandler, IProxyHandler proxyHandler)
        {
            this.username = username;
            this.password = password;
            this.saveAction = saveAction;
            this.DeviceHandler = deviceHandler;
            this.proxyHandler = proxyHandler;
        }

        #endregion

        #region Credentials

        /// <summary>
        /// Only the credentials change. An existing token stays in use until it expires or a 401
        /// forces a new login with these values.
        /// </summary>
        public void SetCredential(string username, string password)
        {
            this.username = username;
            this.password = password;
        }

        /// <summary>
        /// Example: expiresIn 3600 makes the token valid for one hour from now (UTC). With 0 or a
        /// negative value it never expires by time, and only a 401 triggers renewal.
        /// </summary>
        public void SetToken(string token, int expiresIn)
        {
            this.token = token;
            tokenExpiry = expiresIn > 0 ? DateTime.UtcNow.AddSeconds(expiresIn) : DateTime.MaxValue;
        }

        /// <summary>
        /// Returns the current pair, which may contain nulls before any login.
        /// </summary>
        public Tuple<string, string> GetCredentials() => Tuple.Create(username, password);

        private bool HasCredentials => !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password);

        private bool HasValidToken => !string.IsNullOrEmpty(token) && DateTime.UtcNow < tokenExpiry;

        /// <summary>
        /// With renew false, a valid token means no work. Without both credentials nothing happens,
        /// and the caller continues with whatever token exists. With renew true a login runs even
        /// if the token is still valid.
        /// </summary>
        private async Task EnsureToken(bool renew)
        {
            if ((!renew && HasValidToken) || !HasCredentials)
            {
                return;
            }
            // Double-checked under the lock. When several calls find an expired token, the first
            // logs in and the rest see a valid token and skip. Forced renewals (renew true) each
            // log in again.
            await loginLock.WaitAsync();
            try
            {
                if (renew || !HasValidToken)
                {
                    // ExecUserLogin is unauthenticated, so this call does not re-enter
                    // EnsureToken. Send has already stored the new token from the reply before
                    // this line returns. A failed login throws out of here after the lock is
                    // released.
                    var response = await ExecUserLogin(UserLogin.Request.Create(username, password));
                    // Invoked after the token and credentials are already updated, so the saved
                    // response matches the client's state.
                    saveAction?.Invoke(response);
                }
            }
            finally
            {
                loginLock.Release();
            }
        }

        #endregion

        #region Http

        /// <summary>
        /// Exposed to subclasses; it always uses BaseAddress, never BaseWidgetAddress.
        /// </summary>
        protected string GetFullEndPoint(string relPath, bool secure) => BuildUrl(BaseAddress, relPath, secure);

        private string BuildUrl(string baseAddress, string relPath, bool secure)
        {
            // Null or empty segments are dropped, and the rest lose leading and trailing slashes.
            // Example: RootEndPoint "/api/", Versioning "v1", SecurePath "s" and relPath "home"
            // give the trimmed base plus "/api/v1/s/home" for a secure call. Without secure, the
            // result is "/api/v1/home".
            var parts = new[] { RootEndPoint, Versioning, secure ? SecurePath : null, relPath }.Where(p => !string.IsNullOrEmpty(p)).Select(p => p.Trim('/'));
            return baseAddress.TrimEnd('/') + "/" + string.Join("/", parts);
        }

        protected HttpClientHandler CreateHandler(bool withoutProxy)
        {
            // Uses a platform handler if an IHttpHandler is registered. If resolving throws, or
            // the registration returns null, a plain HttpClientHandler is created.
            var handler = TryResolve<IHttpHandler>()?.GetHttpHandler() ?? new HttpClientHandler();
            // SendRaw always passes false, so the proxy applies whenever proxyHandler exists and
            // reports a configuration.
            if (!withoutProxy && proxyHandler != null && proxyHandler.HasProxyConfig())
            {
                handler.Proxy = new WebProxy(proxyHandler.GetHost(), proxyHandler.GetPort());
                handler.UseProxy = true;
            }
            return handler;
        }

        protected async Task<HttpClient> CreateClient(HttpClientHandler handler, bool secure, bool renewToken)
        {
            if (secure)
            {
                // Secure calls make sure of a token before the client exists. renewToken true
                // forces a fresh login, which is how the 401 retry gets a new token.
                await EnsureToken(renewToken);
            }
            // With false, disposing the client leaves the handler alone; SendRaw disposes the
            // handler in its own using.
            var client = new HttpClient(handler, false);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue(Properties.Resources.RENLARIA_SERVICES_DEFAULT_CONTENT_TYPE));
            // A secure call with no token (no credentials and no earlier login) is sent without
            // Authorization, and the backend will normally answer 401.
            if (secure && !string.IsNullOrEmpty(token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            return client;
        }

        private static T TryResolve<T>() where T : class
        {
            try
            {
                // Any exception from the resolver turns into null. Callers use ?. so an
                // unregistered handler just disables that feature.
                return InterfacesResolver.Resolve<T>();
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string QueryString(object query)
        {
            var values = new Dictionary<string, string>();
            // A null query gives no properties and therefore an empty string.
            foreach (var property in query?.GetType().GetProperties() ?? new PropertyInfo[0])
            {
                var name = property.GetCustomAttribute<QueryStringParameterAttribute>()?.Name;
                // Only properties carrying QueryStringParameterAttribute with a name are read; all
                // others are ignored.
                var value = name == null ? null : property.GetValue(query);
                // DateTime uses "dd/MM/yyyy HH:mm:ss" with the invariant culture. bool is written
                // in lower case, where Convert.ToString would give "True". Everything else goes
                // through Convert.ToString with the invariant culture.
                var text = value is DateTime date ? date.ToString(Properties.Resources.RENLARIA_SERVICES_DATE_TIME_FORMAT, CultureInfo.InvariantCulture)
                    : value is bool flag ? (flag ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
                // Null values are skipped. If two properties share a name, the first one
                // reflection returns wins.
                if (value != null && !values.ContainsKey(name))
                {
                    values[name] = text;
                }
            }
            // Keys and values are escaped with Uri.EscapeDataString, so a date's slashes, space
            // and colons are percent-encoded. Example: a = "1" and b = true give "?a=1&b=true"; no
            // usable values give "".
            return values.Count == 0 ? string.Empty : "?" + string.Join("&", values.Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value)));
        }

        /// <summary>
        /// GET and DELETE send the request only as query string, with no body.
        /// </summary>
        private Task<T> Get<T>(string path, bool secure, object req) where T : IRenlaRiaResponse => Send<T>(HttpMethod.Get, path, secure, req, null);

        /// <summary>
        /// POST and PUT send the request both as query string (annotated properties) and as JSON
        /// body. A null request becomes an empty JSON object body.
        /// </summary>
        private Task<T> Post<T>(string path, bool secure, object req) where T : IRenlaRiaResponse => Send<T>(HttpMethod.Post, path, secure, req, req ?? new object());

        private Task<T> Put<T>(string path, bool secure, object req) where T : IRenlaRiaResponse => Send<T>(HttpMethod.Put, path, secure, req, req ?? new object());

        private Task<T> Delete<T>(string path, bool secure, object req) where T : IRenlaRiaResponse => Send<T>(HttpMethod.Delete, path, secure, req, null);

        /// <summary>
        /// useCache defaults to true but takes effect only for GET. baseAddress overrides
        /// BaseAddress for widget calls. shortTimeout selects the widget timeout.
        /// </summary>
        private async Task<T> Send<T>(HttpMethod method, string path, bool secure, object query, object body, bool useCache = true, string baseAddress = null, bool shortTimeout = false) where T : IRenlaRiaResponse
        {
            // Checked before any URL or client is built, so an offline device never reaches
            // EnsureToken or the cache.
            if (!ConnectivityUtils.IsInternetConnectionAvailable())
            {
                throw new NoConnectionException();
            }
            var url = BuildUrl(baseAddress ?? BaseAddress, path, secure) + QueryString(query);
            // Starts with renewToken false; SendRaw switches it on only for its single 401 retry.
            var text = await SendRaw(method, url, secure, body, useCache && method == HttpMethod.Get, false, shortTimeout);
            // Every reply is read as a BaseRenlaRiaResponse<T> envelope whose Data holds the typed
            // result.
            var envelope = JsonConvert.DeserializeObject<BaseRenlaRiaResponse<T>>(text);
            // Deserializing an empty or "null" body yields null.
            if (envelope == null)
            {
                throw new HttpRequestException($"Empty answer from {method} {url}");
            }
            if (!envelope.IsSuccess)
            {
                // An envelope that reports failure becomes RenlaRiaServicesException<T> carrying
                // it. EsimLogic, for example, filters this exception on StatusCode 404.
                throw new RenlaRiaServicesException<T>(envelope);
            }
            if (envelope.Data?.InvalidData != null)
            {
                // InvalidData is forwarded only when present, and only if an ISemaphoreHandler can
                // be resolved.
                TryResolve<ISemaphoreHandler>()?.NotifySemaphore((bool)envelope.Data.InvalidData);
            }
            if (!string.IsNullOrWhiteSpace(envelope.ReturnMessage))
            {
                // A non-blank ReturnMessage is shown even on success, together with
                // InAppReviewManager.Instance.
                TryResolve<IAlertHandler>()?.ShowApiInfo(envelope.ReturnMessage, InAppReviewManager.Instance);
            }
            // Any call whose Data is a UserLogin.Response with a token updates the token. This
            // covers ExecUserLogin, ExecLoginLite and the automatic login in EnsureToken.
            if (envelope.Data is UserLogin.Response login && !string.IsNullOrEmpty(login.TokenAuthentication))
            {
                SetToken(login.TokenAuthentication, login.ExpiresIn);
            }
            // Data may be null; ExecGetUrlChat guards with ?., while callers that dereference it
            // directly do not.
            return envelope.Data;
        }

        private async Task<string> SendRaw(HttpMethod method, string url, bool secure, object body, bool useCache, bool renewToken, bool shortTimeout)
        {
            // Each call gets its own handler, client and request, all disposed when SendRaw
            // returns. The 401 retry builds a fresh set.
            using (var handler = CreateHandler(false))
            using (var client = await CreateClient(handler, secure, renewToken))
            using (var request = new HttpRequestMessage(method, url))
            {
                if (shortTimeout)
                {
                    client.Timeout = TimeSpan.FromSeconds(WIDGET_TIMEOUT_SECONDS);
                }
                if (body != null)
                {
                    // A body that is already HttpContent, such as the Google form content, is sent
                    // unchanged. Any other object is serialized to UTF-8 JSON.
                    request.Content = body as HttpContent ?? new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, Properties.Resources.RENLARIA_SERVICES_DEFAULT_CONTENT_TYPE);
                }
                // Send passes true here only for GET calls with caching allowed.
                var cache = useCache ? new RenlaRiaServicesCache() : null;
                if (cache != null)
                {
                    await cache.SetRequest(request);
                    // After SetRequest, a null HashRequest means this request is neither looked up
                    // nor stored.
                    if (cache.HashRequest != null && RenlaRiaServicesCacheProvider.Instance.TryGetValue(cache.HashRequest, out var cached))
                    {
                        // A cache hit returns the stored body without a network call, but
                        // CreateClient has already run, including any login.
                        return await (await cached.GetResponse()).Content.ReadAsStringAsync();
                    }
                }
                using (var response = await client.SendAsync(request))
                {
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // Only one retry: the recursive call passes renewToken true, so a second
                        // 401 reaches the throw. Unauthenticated calls, or calls without stored
                        // credentials, throw on the first 401.
                        if (secure && !renewToken && HasCredentials)
                        {
                            return await SendRaw(method, url, secure, body, useCache, true, shortTimeout);
                        }
                        // The message carries the "___401___" marker and the URL, including its
                        // query string.
                        throw new ArgumentException($"Unauthorized {method} {url} STATUS: ___401___");
                    }
                    var text = await response.Content.ReadAsStringAsync();
                    // A failing status with a JSON-looking body (first non-blank character "{") is
                    // still returned so Send can read the error envelope. Example: 400 with
                    // "{...}" ends as RenlaRiaServicesException, while 500 with an HTML page ends
                    // as HttpRequestException.
                    if (!response.IsSuccessStatusCode && !text.TrimStart().StartsWith("{"))
                    {
                        throw new HttpRequestException($"{method} {url} failed with HTTP {(int)response.StatusCode}");
                    }
                    // Stored only when EvaluateAndSetResponse accepts the response; a failed
                    // status may still reach this check.
                    if (cache?.HashRequest != null && await cache.EvaluateAndSetResponse(response))
                    {
                        RenlaRiaServicesCacheProvider.Instance.AddOrUpdate(cache);
                    }
                    return text;
                }
            }
        }

        #endregion

        #region appSemplified

        /// <summary>
        /// Neither lite call needs a token. ExecLoginLite's reply sets the token through Send, so
        /// later secure calls use it.
        /// </summary>
        public virtual async Task<AppSemplifiedPreloginDto.Response> ExecPreLoginLite(AppSemplifiedPreloginDto.Request req) => await Post<AppSemplifiedPreloginDto.Response>(Paths.PreLoginLite, false, req);

        public virtual async Task<UserLogin.Response> ExecLoginLite(AppSemplifiedLoginDto.Request req) => await Post<UserLogin.Response>(Paths.LoginLite, false, req);

        #endregion appSemplified

        #region AppStart

        /// <summary>
        /// The app-start reads are unauthenticated GETs and so go through the response cache.
        /// </summary>
        public virtual async Task<GetAppCarousel.Response> GetCarousel() => await Get<GetAppCarousel.Response>(Paths.Carousel, false, null);

        public virtual async Task<GetFaq.Response> GetFaq() => await Get<GetFaq.Response>(Paths.Faq, false, null);

        #endregion AppStart

        #region Authentication

        /// <summary>
        /// Home and HomeSwipe return the same response type from different paths.
        /// </summary>
        public virtual async Task<GetHomeInfo.Response> GetHome(GetHomeInfo.Request req) => await Get<GetHomeInfo.Response>(Paths.Home, true, req);

        public virtual async Task<GetHomeInfo.Response> GetHomeSwipe(GetHomeInfo.Request req) => await Get<GetHomeInfo.Response>(Paths.HomeSwipe, true, req);

        /// <summary>
        /// Credentials are stored only after a successful reply. A failed login throws before
        /// SetCredential and keeps the previous pair.
        /// </summary>
        public virtual async Task<UserLogin.Response> ExecUserLogin(UserLogin.Request req)
        {
            var response = await Post<UserLogin.Response>(Paths.Login, false, req);
            SetCredential(req.Username, req.Password);
            return response;
        }

        /// <summary>
        /// socialType is appended after a slash as given, without escaping.
        /// </summary>
        public virtual async Task<SocialLogin.Response> ExecSocialLogin(SocialLogin.Request req, string socialType) => await Post<SocialLogin.Response>($"{Paths.SocialLogin}/{socialType}", false, req);

        public virtual async Task<SocialAssociation.Response> ExecSocialAssociation(SocialAssociation.Request req, string socialType) => await Post<SocialAssociation.Response>($"{Paths.SocialAssociation}/{socialType}", false, req);

        /// <summary>
        /// Unlike the other two social calls, this one is authenticated.
        /// </summary>
        public virtual async Task<SocialAssociationSettings.Response> ExecSocialAssociationSettings(SocialAssociationSettings.Request req, string socialType) => await Post<SocialAssociationSettings.Response>($"{Paths.SocialAssociationSettings}/{socialType}", true, req);

        /// <summary>
        /// Logout leaves the stored token and credentials untouched.
        /// </summary>
        public virtual async Task<UserLogout.Response> ExecUserLogout(UserLogout.Request req) => await Post<UserLogout.Response>(Paths.Logout, true, req);

        public virtual async Task<SocialAccountList.Response> GetAccountList(SocialAccountList.Request req) => await Get<SocialAccountList.Response>(Paths.SocialAccounts, true, req);

        /// <summary>
        /// Same path as GetAccountList; the DELETE identifies the association through the query
        /// string.
        /// </summary>
        public virtual async Task<DeleteSocialAssociation.Response> DeleteSocialAssociation(DeleteSocialAssociation.Request req) => await Delete<DeleteSocialAssociation.Response>(Paths.SocialAccounts, true, req);

        /// <summary>
        /// An authenticated GET with no parameters whose reply is read as
        /// LoginPreferences.Response.
        /// </summary>
        public virtual async Task<LoginPreferences.Response> ChatStart() => await Get<LoginPreferences.Response>(Paths.ChatStart, true, null);

        #endregion Authentication

        #region RetrieveCredentials

        /// <summary>
        /// The credential recovery steps are all unauthenticated POSTs.
        /// </summary>
        public virtual async Task<RetrieveCredentialsSendUsername.Response> RetrieveCredentialsSendUsername(RetrieveCredentialsSendUsername.Request request) => await Post<RetrieveCredentialsSendUsername.Response>(Paths.RetrieveUsername, false, request);

        public virtual async Task<RetrieveCredentialsVerifyNumber.Response> RetrieveCredentialsVerifyNumber(RetrieveCredentialsVerifyNumber.Request request) => await Post<RetrieveCredentialsVerifyNumber.Response>(Paths.RetrieveVerifyNumber, false, request);

        public virtual async Task<RetrieveCredentialsSendOTP.Response> RetrieveCredentialsSendOTP(RetrieveCredentialsSendOTP.Request request) => await Post<RetrieveCredentialsSendOTP.Response>(Paths.RetrieveOtp, false, request);

        public virtual async Task<RetrieveCredentialsSendVerifyCodeOnMail.Response> RetrieveCredentialsSendVerifyCodeOnMail(RetrieveCredentialsSendVerifyCodeOnMail.Request request) => await Post<RetrieveCredentialsSendVerifyCodeOnMail.Response>(Paths.RetrieveMailCode, false, request);

        public virtual async Task<RetrieveCredentialsResetPassword.Response> RetrieveCredentialsResetPassword(RetrieveCredentialsResetPassword.Request request) => await Post<RetrieveCredentialsResetPassword.Response>(Paths.RetrieveResetPassword, false, request);

        public virtual async Task<UserRecoverPasswordChange.Response> RetrieveCredentialsPasswordChange(UserRecoverPasswordChange.Request req) => await Post<UserRecoverPasswordChange.Response>(Paths.RetrievePasswordChange, false, req);

        #endregion RetrieveCredentials

        #region Registration

        /// <summary>
        /// Each verify-number variant has its own request type and path suffix, but all share one
        /// response type.
        /// </summary>
        public virtual async Task<RegistrationVerifyNumber.Response> RegistrationStandardVerifyNumber(RegistrationVerifyNumber.RequestStandard request) => await Post<RegistrationVerifyNumber.Response>(Paths.RegistrationVerifyNumber + "/standard", false, request);

        public virtual async Task<RegistrationVerifyNumber.Response> RegistrationFacebookVerifyNumber(RegistrationVerifyNumber.RequestFacebook request) => await Post<RegistrationVerifyNumber.Response>(Paths.RegistrationVerifyNumber + "/facebook", false, request);

        public virtual async Task<RegistrationVerifyNumber.Response> RegistrationGoogleVerifyNumber(RegistrationVerifyNumber.RequestGoogle request) => await Post<RegistrationVerifyNumber.Response>(Paths.RegistrationVerifyNumber + "/google", false, request);

        public virtual async Task<RegistrationVerifyNumber.Response> RegistrationAppleVerifyNumber(RegistrationVerifyNumber.RequestApple request) => await Post<RegistrationVerifyNumber.Response>(Paths.RegistrationVerifyNumber + "/apple", false, request);

        public virtual async Task<RegistrationVerifyNumber.Response> RegistrationTwitterVerifyNumber(RegistrationVerifyNumber.RequestTwitter request) => await Post<RegistrationVerifyNumber.Response>(Paths.RegistrationVerifyNumber + "/twitter", false, request);

        public virtual async Task<RegistrationSendOtp.Response> RegistrationStandardSendOtp(RegistrationSendOtp.Request request) => await Post<RegistrationSendOtp.Response>(Paths.RegistrationSendOtp + "/standard", false, request);

        public virtual async Task<RegistrationSendOtp.Response> RegistrationFacebookSendOtp(RegistrationSendOtp.Request request) => await Post<RegistrationSendOtp.Response>(Paths.RegistrationSendOtp + "/facebook", false, request);

        public virtual async Task<RegistrationSendOtp.Response> RegistrationGoogleSendOtp(RegistrationSendOtp.Request request) => await Post<RegistrationSendOtp.Response>(Paths.RegistrationSendOtp + "/google", false, request);

        public virtual async Task<RegistrationSendOtp.Response> RegistrationTwitterSendOtp(RegistrationSendOtp.Request request) => await Post<RegistrationSendOtp.Response>(Paths.RegistrationSendOtp + "/twitter", false, request);

        public virtual async Task<RegistrationSendOtp.Response> RegistrationAppleSendOtp(RegistrationSendOtp.Request request) => await Post<RegistrationSendOtp.Response>(Paths.RegistrationSendOtp + "/apple", false, request);

        /// <summary>
        /// Uses the send-OTP path with the "/social" suffix and its own request and response types.
        /// </summary>
        public virtual async Task<RegistrationSendOtpFromLoginIconSocial.Response> RegistrationSendOtpFromLoginIconSocial(RegistrationSendOtpFromLoginIconSocial.Request request) => await Post<RegistrationSendOtpFromLoginIconSocial.Response>(Paths.RegistrationSendOtp + "/social", false, request);

        public virtual async Task<RegistrationCheckVerifyCode.Response> RegistrationCheckVerifyCode(RegistrationCheckVerifyCode.Request request) => await Post<RegistrationCheckVerifyCode.Response>(Paths.RegistrationCheckVerifyCode, false, request);

        public virtual async Task<RegistrationDoRegistration.Response> RegistrationDoRegistration(RegistrationDoRegistration.Request request) => await Post<RegistrationDoRegistration.Response>(Paths.RegistrationDo, false, request);

        public virtual async Task<UserRegistrationCheckPwd.Response> RegistrationValidatePassword(UserRegistrationCheckPwd.Request req) => await Post<UserRegistrationCheckPwd.Response>(Paths.RegistrationValidatePassword, false, req);

        /// <summary>
        /// Unauthenticated GETs with no parameters, so repeated reads may be served from the cache.
        /// </summary>
        public virtual async Task<RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL() => await Get<RegistrationGetPrivacy.Response>(Paths.RegistrationPrivacy, false, null);

        public virtual async Task<RegistrationGetEmailInfo.Response> RegistrationGetMailInfo() => await Get<RegistrationGetEmailInfo.Response>(Paths.RegistrationMailInfo, false, null);

        public virtual async Task<DoRegistrationAutologin.Response> DoAutologin(DoRegistrationAutologin.Request request) => await Post<DoRegistrationAutologin.Response>(Paths.RegistrationAutologin, false, request);

        #endregion Registration

        #region SocialLoginNoRegistration

        /// <summary>
        /// The two number checks share request and response types and differ only in path.
        /// </summary>
        public virtual async Task<SocialSendPhoneNoRegistration.Response> ControlNumberSocial(SocialSendPhoneNoRegistration.Request request) => await Post<SocialSendPhoneNoRegistration.Response>(Paths.SocialCheckNumber, false, request);

        public virtual async Task<SocialSendPhoneNoRegistration.Response> ControlNumberSocialFromIconLogin(SocialSendPhoneNoRegistration.Request request) => await Post<SocialSendPhoneNoRegistration.Response>(Paths.SocialCheckNumberFromIcon, false, request);

        public virtual async Task<SocialSendOtpNoRegistration.Response> CheckOtpSocial(SocialSendOtpNoRegistration.Request request) => await Post<SocialSendOtpNoRegistration.Response>(Paths.SocialCheckOtp, false, request);

        public virtual async Task<SocialLinkAccountNoRegistration.Response> LinkAccountSocial(SocialLinkAccountNoRegistration.Request request) => await Post<SocialLinkAccountNoRegistration.Response>(Paths.SocialLinkAccount, false, request);

        #endregion SocialLoginNoRegistration

        #region Configs

        /// <summary>
        /// Unauthenticated and cacheable.
        /// </summary>
        public virtual async Task<GetStreetTypes.Response> GetStreetTypes() => await Get<GetStreetTypes.Response>(Paths.StreetTypes, false, null);

        #endregion Configs

        #region Google

        /// <summary>
        /// Calls Send directly so the form content goes out as the body unchanged, with no query
        /// string, and only RefreshToken is returned.
        /// </summary>
        public virtual async Task<string> GetGoogleRefreshToken(FormUrlEncodedContent formContent) => (await Send<GetGoogleToken.Response>(HttpMethod.Post, Paths.GoogleRefreshToken, false, null, formContent)).RefreshToken;

        /// <summary>
        /// Authenticated GET; only AccessToken is returned.
        /// </summary>
        public virtual async Task<string> GetGoogleAccessToken() => (await Get<GetGoogleToken.Response>(Paths.GoogleAccessToken, true, null)).AccessToken;

        #endregion Google

        #region Notifications

        /// <summary>
        /// A read done as an authenticated POST, so it bypasses the cache.
        /// </summary>
        public virtual async Task<GetNotificationsHistory.Response> GetNotificationsHistory(GetNotificationsHistory.Request req) => await Post<GetNotificationsHistory.Response>(Paths.NotificationsHistory, true, req);

        /// <summary>
        /// The reply data is discarded; the task completes on success or throws.
        /// </summary>
        public virtual async Task RegisterNtfToken(RegisterNotificationToken.Request token) => await Post<EmptyResponse>(Paths.NotificationToken, true, token);

        /// <summary>
        /// The query string comes from the RequestUri object and the body from a separate
        /// RequestBody, unlike the Put helper, which uses one object for both.
        /// </summary>
        public virtual async Task UpdateNotification(UpdateNotification.RequestUri req, UpdateNotification.RequestBody body) => await Send<EmptyResponse>(HttpMethod.Put, Paths.Notification, true, req, body);

        #endregion Notifications

        #region Promotions

        public virtual async Task ExecAddOnActivation(AddOnActivation.Request req) => await Post<EmptyResponse>(Paths.AddOnActivation, true, req);

        public virtual async Task ExecAddOnDeactivation(AddOnDeactivation.Request req) => await Post<EmptyResponse>(Paths.AddOnDeactivation, true, req);

        public virtual async Task<GetAddOns.Response> GetAddOns(GetAddOns.Request req) => await Get<GetAddOns.Response>(Paths.AddOns, true, req);

        /// <summary>
        /// The promotions list screen reads this. As an authenticated GET it goes through the
        /// cache, so whether a repeat call hits the network depends on the cache rules.
        /// </summary>
        public virtual async Task<GetActivePromotions.Response> GetActivePromotions(GetActivePromotions.Request req) => await Get<GetActivePromotions.Response>(Paths.ActivePromotions, true, req);

        public virtual async Task<GetAvailablePromotions.Response> GetAvailablePromotions(GetAvailablePromotions.Request req) => await Get<GetAvailablePromotions.Response>(Paths.AvailablePromotions, true, req);

        public virtual async Task<GetAvailablePromotions.Response> GetAvailablePromotionsSwipe(GetAvailablePromotions.Request req) => await Get<GetAvailablePromotions.Response>(Paths.AvailablePromotionsSwipe, true, req);

        public virtual async Task<GetPromotionDetails.Response> GetPromotionDetails(GetPromotionDetails.Request req) => await Get<GetPromotionDetails.Response>(Paths.PromotionDetails, true, req);

        public virtual async Task ExecPromotionActivation(PromotionActivation.Request req) => await Post<EmptyResponse>(Paths.PromotionActivation, true, req);

        public virtual async Task ExecPromotionDeactivation(PromotionDeactivation.Request req) => await Post<EmptyResponse>(Paths.PromotionDeactivation, true, req);

        /// <summary>
        /// The enum value's name becomes the last path segment; the request is built here from
        /// phone number and promotion id.
        /// </summary>
        public virtual async Task<LogPromotionDeactivation.Response> ExecLogPromotion(string phoneNumber, string promoId, LogPromotionEnum logEnum) => await Post<LogPromotionDeactivation.Response>($"{Paths.LogPromotion}/{logEnum}", true, LogPromotionDeactivation.Request.Create(phoneNumber, promoId));

        /// <summary>
        /// Renewal is a POST with no reply data.
        /// </summary>
        public virtual async Task ExecRenewPromotion(RenewPromotion.Request req) => await Post<EmptyResponse>(Paths.RenewPromotion, true, req);

        public virtual async Task<GetSuspendedPromoDescription.Response> GetSuspendedPromoDescription() => await Get<GetSuspendedPromoDescription.Response>(Paths.SuspendedPromoDescription, true, null);

        #endregion Promotions

        #region Purchases

        /// <summary>
        /// isAuth decides both the secure path segment and whether a token is ensured and sent.
        /// </summary>
        public virtual async Task<GetSimPurchaseInfo.Response> GetSimPurchaseInfo(GetSimPurchaseInfo.Request req, bool isAuth) => await Get<GetSimPurchaseInfo.Response>(Paths.SimPurchaseInfo, isAuth, req);

        #endregion Purchases

        #region Recharges

        public virtual async Task<DoPinRecharge.Response> DoPinRecharge(DoPinRecharge.Request req) => await Post<DoPinRecharge.Response>(Paths.PinRecharge, true, req);

        public virtual async Task<GetRechargesAmounts.Response> GetRechargesOnlineAmounts() => await Get<GetRechargesAmounts.Response>(Paths.OnlineAmounts, true, null);

        /// <summary>
        /// Standard and PayPal online recharges share request and response types and differ only in
        /// path.
        /// </summary>
        public virtual async Task<DoOnlineRecharge.Response> StartOnlineRechargeStandard(DoOnlineRecharge.Request req) => await Post<DoOnlineRecharge.Response>(Paths.OnlineRecharge, true, req);

        public virtual async Task<DoOnlineRecharge.Response> StartOnlineRechargePaypal(DoOnlineRecharge.Request req) => await Post<DoOnlineRecharge.Response>(Paths.OnlineRechargePaypal, true, req);

        public virtual async Task<CreateCashDeskBarCode.Response> CreateCashDeskBarCode(CreateCashDeskBarCode.Request req) => await Post<CreateCashDeskBarCode.Response>(Paths.CashDeskBarCode, true, req);

        public virtual async Task<GetOnlineRechargeInfo.Response> GetOnlineRechargeInfo(GetOnlineRechargeInfo.Request req) => await Get<GetOnlineRechargeInfo.Response>(Paths.OnlineRechargeInfo, true, req);

        /// <summary>
        /// The DTO is named in full because this method has the same name as the type. The request
        /// is built from the phone number alone.
        /// </summary>
        public virtual async Task<CheckPhoneNumber.Response> CheckPhoneNumber(string phoneNumber) => await Get<CheckPhoneNumber.Response>(Paths.CheckPhoneNumber, true, Proxies.Dtos.Recharges.CheckPhoneNumber.Request.Create(phoneNumber));

        public virtual async Task<GetRechargeCreditCards.Response> GetRechargeCreditCards() => await Get<GetRechargeCreditCards.Response>(Paths.RechargeCreditCards, true, null);

        public virtual async Task<DoOnlineRechargeWithCreditCard.Response> StartOnlineRechargeWithCreditCard(DoOnlineRechargeWithCreditCard.Request req) => await Post<DoOnlineRechargeWithCreditCard.Response>(Paths.OnlineRechargeCreditCard, true, req);

        /// <summary>
        /// Like UpdateNotification: a query object for the URL and a separate body object.
        /// </summary>
        public virtual async Task UpdateAutomaticRecharge(UpdateAutomaticRecharge.QueryStringRequest query, UpdateAutomaticRecharge.BodyRequest body) => await Send<EmptyResponse>(HttpMethod.Put, Paths.AutomaticRecharge, true, query, body);

        /// <summary>
        /// Same path as the PUT above; here the request goes only in the query string.
        /// </summary>
        public virtual async Task<DeleteAutomaticRecharge.Response> DeleteAutomaticRecharge(DeleteAutomaticRecharge.Request req) => await Delete<DeleteAutomaticRecharge.Response>(Paths.AutomaticRecharge, true, req);

        public virtual async Task<GetAutomaticRechargeAvailable.Response> GetRechargesAutomaticAvailable() => await Get<GetAutomaticRechargeAvailable.Response>(Paths.AutomaticAvailable, true, null);

        public virtual async Task<GetRechargesAmounts.Response> GetRechargesAutomaticAmounts(GetRechargesAmounts.Request req) => await Get<GetRechargesAmounts.Response>(Paths.AutomaticAmounts, true, req);

        /// <summary>
        /// Amounts and thresholds share request and response types and differ only in path.
        /// </summary>
        public virtual async Task<GetRechargesAmounts.Response> GetRechargesAutomaticThreshold(GetRechargesAmounts.Request req) => await Get<GetRechargesAmounts.Response>(Paths.AutomaticThresholds, true, req);

        public virtual async Task<GetRechargesAmounts.Response> GetCashDeskAmounts() => await Get<GetRechargesAmounts.Response>(Paths.CashDeskAmounts, true, null);

        public virtual async Task<GetRechargesHistory.Response> GetRechargesHistory(GetRechargesHistory.Request obj) => await Get<GetRechargesHistory.Response>(Paths.RechargesHistory, true, obj);

        public virtual async Task<GetRechargeCardPrivacy.Response> GetRechargeCardPrivacy() => await Get<GetRechargeCardPrivacy.Response>(Paths.RechargeCardPrivacy, true, null);

        /// <summary>
        /// Activation is a POST with no reply data; removal below uses DELETE on the same path.
        /// </summary>
        public virtual async Task ActiveFastRecharge(ActiveFastRecharge.Request req) => await Post<EmptyResponse>(Paths.FastRecharge, true, req);

        public virtual async Task<DeleteFastRecharge.Response> DeleteFastRecharge(DeleteFastRecharge.Request req) => await Delete<DeleteFastRecharge.Response>(Paths.FastRecharge, true, req);

        public virtual async Task<GetFastRechargeAvailable.Response> GetRechargesFastAvailable() => await Get<GetFastRechargeAvailable.Response>(Paths.FastAvailable, true, null);

        public virtual async Task<GetRechargesAmounts.Response> GetRechargesFastAmounts(GetRechargesAmounts.Request req) => await Get<GetRechargesAmounts.Response>(Paths.FastAmounts, true, req);

        public virtual async Task<DoFastRecharge.Response> DoFastRecharge(DoFastRecharge.Request req) => await Post<DoFastRecharge.Response>(Paths.FastRechargeExecute, true, req);

        /// <summary>
        /// Authenticated POST, so no cache applies.
        /// </summary>
        public virtual async Task<DoFastRechargeActivateAndRegister.Response> DoFastRechargeActivateAndRegister(DoFastRechargeActivateAndRegister.Request req) => await Post<DoFastRechargeActivateAndRegister.Response>(Paths.FastActivateAndRegister, true, req);

        #endregion Recharges

        #region Store

        public virtual async Task<GetApps.Response> GetStoreApps() => await Get<GetApps.Response>(Paths.StoreApps, true, null);

        #endregion Store

        #region TariffPlans

        /// <summary>
        /// Authenticated, cacheable GET.
        /// </summary>
        public virtual async Task<GetAvailableTariffPlans.Response> GetAvailableTariffPlans(GetAvailableTariffPlans.Request req) => await Get<GetAvailableTariffPlans.Response>(Paths.TariffPlans, true, req);

        /// <summary>
        /// The plan change replies without data.
        /// </summary>
        public virtual async Task ChangeTariffPlans(ChangeTariffPlans.Request req) => await Post<EmptyResponse>(Paths.TariffPlanChange, true, req);

        #endregion TariffPlans

        #region TraficCosts

        /// <summary>
        /// The balance and traffic reads are authenticated GETs whose parameters all go in the
        /// query string.
        /// </summary>
        public virtual async Task<GetBalance.Response> GetBalance(GetBalance.Request req) => await Get<GetBalance.Response>(Paths.Balance, true, req);

        public virtual async Task<GetTrafficCostsSummary.Response> GetTrafficCostsSummary(GetTrafficCostsSummary.Request req) => await Get<GetTrafficCostsSummary.Response>(Paths.TrafficCostsSummary, true, req);

        public virtual async Task<GetTrafficCostsDetail.Response> GetTrafficCostsDetail(GetTrafficCostsDetail.Request req) => await Get<GetTrafficCostsDetail.Response>(Paths.TrafficCostsDetail, true, req);

        public virtual async Task<GetTrafficCostsChannelDetail.Response> GetTrafficCostsChannelDetail(GetTrafficCostsChannelDetail.Request req) => await Get<GetTrafficCostsChannelDetail.Response>(Paths.TrafficCostsChannelDetail, true, req);

        #endregion TraficCosts

        #region Users

        /// <summary>
        /// The password and username recovery steps run without a token.
        /// </summary>
        public virtual async Task RecoverMyPassword(UserPasswordRecovery.Request req) => await Post<EmptyResponse>(Paths.PasswordRecovery, false, req);

        public virtual async Task RecoverPasswordChange(UserRecoverPasswordChange.Request req) => await Post<EmptyResponse>(Paths.PasswordRecoveryChange, false, req);

        public virtual async Task RecoverMyUsername(UsernameRecovery.Request req) => await Post<EmptyResponse>(Paths.UsernameRecovery, false, req);

        /// <summary>
        /// An authenticated GET with no parameters, so its answer can be cached.
        /// </summary>
        public virtual async Task<GetUsersMe.Response> GetMe() => await Get<GetUsersMe.Response>(Paths.Me, true, null);

        /// <summary>
        /// Setting updates use PUT with the request as JSON body; most reply without data.
        /// </summary>
        public virtual async Task UpdateContacts(UpdateUserContacts.Request req) => await Put<EmptyResponse>(Paths.Contacts, true, req);

        /// <summary>
        /// One of the few PUTs that returns typed data.
        /// </summary>
        public virtual async Task<UpdateUserAddress.Response> UpdateAddress(UpdateUserAddress.Request req) => await Put<UpdateUserAddress.Response>(Paths.Address, true, req);

        public virtual async Task UpdateSimNickname(UpdateUserSimNickname.Request req) => await Put<EmptyResponse>(Paths.SimNickname, true, req);

        public virtual async Task UpdateSimAlerts(UpdateUserSimAlerts.Request req) => await Put<EmptyResponse>(Paths.SimAlerts, true, req);

        public virtual async Task UpdatePicture(UpdateUserPicture.Request req) => await Put<EmptyResponse>(Paths.Picture, true, req);

        public virtual async Task UpdateUserAlerts(UpdateUserAlerts.Request req) => await Put<EmptyResponse>(Paths.UserAlerts, true, req);

        /// <summary>
        /// DELETE on the SIM list path; the SIM to drop is identified by the request's query-string
        /// properties.
        /// </summary>
        public virtual async Task DisassociateSim(DisassociateSim.Request req) => await Delete<EmptyResponse>(Paths.SimList, true, req);

        public virtual async Task<GetCreditCards.Response> GetCreditCards() => await Get<GetCreditCards.Response>(Paths.CreditCards, true, null);

        public virtual async Task<GetCreditCardRegistrationUrl.Response> GetCreditCardRegisterUrl(GetCreditCardRegistrationUrl.Request req) => await Get<GetCreditCardRegistrationUrl.Response>(Paths.CreditCardRegistrationUrl, true, req);

        public virtual async Task<GetCreditCardRegistrationResult.Response> GetCreditCardRegisterResult(GetCreditCardRegistrationResult.Request req) => await Get<GetCreditCardRegistrationResult.Response>(Paths.CreditCardRegistrationResult, true, req);

        /// <summary>
        /// Reuses the credit-card registration URL types on the PayPal path.
        /// </summary>
        public virtual async Task<GetCreditCardRegistrationUrl.Response> GetPaypalRegisterUrl(GetCreditCardRegistrationUrl.Request req) => await Get<GetCreditCardRegistrationUrl.Response>(Paths.PaypalRegistrationUrl, true, req);

        public virtual async Task DeleteCreditCard(DeleteCreditCard.Request req) => await Delete<EmptyResponse>(Paths.CreditCards, true, req);

        public virtual async Task<GetUserSimList.Response> GetSimList() => await Get<GetUserSimList.Response>(Paths.SimList, true, null);

        public virtual async Task<GetUserSimNotAssociated.Response> GetSimNotAssociated() => await Get<GetUserSimNotAssociated.Response>(Paths.SimNotAssociated, true, null);

        /// <summary>
        /// Unlike the other PUT updates here, this one returns a typed response.
        /// </summary>
        public virtual async Task<UpdateDefaultSim.Response> UpdateDefaultSim(UpdateDefaultSim.Request req) => await Put<UpdateDefaultSim.Response>(Paths.SimDefault, true, req);

        /// <summary>
        /// The numbered registration steps are unauthenticated POSTs.
        /// </summary>
        public virtual async Task<UserRegistrationData.Response> RegistrationInsertYourData(UserRegistrationData.Request req) => await Post<UserRegistrationData.Response>(Paths.RegistrationStep1, false, req);

        public virtual async Task<UserRegistrationSendSms.Response> RegistrationSmsRequest(UserRegistrationSendSms.Request req) => await Post<UserRegistrationSendSms.Response>(Paths.RegistrationStep2Sms, false, req);

        public virtual async Task<UserRegistrationPin.Response> RegistrationConfirmPhoneNumber(UserRegistrationPin.Request req) => await Post<UserRegistrationPin.Response>(Paths.RegistrationStep2, false, req);

        public virtual async Task<UserRegistrationPassword.Response> RegistrationSetPassword(UserRegistrationPassword.Request req) => await Post<UserRegistrationPassword.Response>(Paths.RegistrationStep3, false, req);

        public virtual async Task<UserRegistrationCheckPwd.Response> RegistrationCheckPwd(UserRegistrationCheckPwd.Request req) => await Post<UserRegistrationCheckPwd.Response>(Paths.RegistrationCheckPwd, false, req);

        /// <summary>
        /// SIM association requires a logged-in user, so both steps are secure.
        /// </summary>
        public virtual async Task<UserSimAssocSendSms.Response> SimAssociationSendSms(UserSimAssocSendSms.Request req) => await Post<UserSimAssocSendSms.Response>(Paths.SimAssociationSendSms, true, req);

        public virtual async Task<UserSimAssocCompleteProcess.Response> CompleteSimAssociation(UserSimAssocCompleteProcess.Request req) => await Post<UserSimAssocCompleteProcess.Response>(Paths.SimAssociationComplete, true, req);

        public virtual async Task<GetPopupUpdate.Response> GetPopupUpdate() => await Get<GetPopupUpdate.Response>(Paths.PopupUpdate, true, null);

        /// <summary>
        /// Password change is an authenticated PUT with no reply data.
        /// </summary>
        public virtual async Task ExecPasswordChange(UserPasswordChange.Request req) => await Put<EmptyResponse>(Paths.Password, true, req);

        #endregion Users

        #region Widgets

        /// <summary>
        /// req.Cache decides whether this GET may use the cache, and isTimeout selects the
        /// ten-second timeout.
        /// </summary>
        public virtual async Task<GetWidgetCounters.Response> GetWidgetCountersManual(GetWidgetCounters.UnsecureRequest req, bool isTimeout = false) => await Send<GetWidgetCounters.Response>(HttpMethod.Get, Paths.WidgetCountersManual, false, req, null, req.Cache, BaseWidgetAddress, isTimeout);

        /// <summary>
        /// Same as the manual variant except for the path.
        /// </summary>
        public virtual async Task<GetWidgetCounters.Response> GetWidgetCounters(GetWidgetCounters.UnsecureRequest req, bool isTimeout = false) => await Send<GetWidgetCounters.Response>(HttpMethod.Get, Paths.WidgetCounters, false, req, null, req.Cache, BaseWidgetAddress, isTimeout);

        #endregion Widgets

        #region PushNotification

        /// <summary>
        /// The Firebase token calls are authenticated; registration and read confirmation are
        /// POSTs, and token removal is a DELETE.
        /// </summary>
        public virtual async Task<PushNotificationRegistrationToken.Response> RegistrationFirebaseToken(PushNotificationRegistrationToken.Request req) => await Post<PushNotificationRegistrationToken.Response>(Paths.FirebaseRegistration, true, req);

        public virtual async Task<PushNotificationConfirmReading.Response> ConfirmReadingPushNotification(PushNotificationConfirmReading.Request req) => await Post<PushNotificationConfirmReading.Response>(Paths.FirebaseConfirmReading, true, req);

        public virtual async Task<PushNotificationDeleteToken.Response> DeleteFirebaseToken(PushNotificationDeleteToken.Request req) => await Delete<PushNotificationDeleteToken.Response>(Paths.FirebaseDelete, true, req);

        #endregion PushNotification

        #region Chat

        /// <summary>
        /// isAuth defaults to false. The result is null when the envelope carries no data.
        /// </summary>
        public virtual async Task<string> ExecGetUrlChat(ChatDto.Request req, bool isAuth = false) => (await Get<ChatDto.Response>(Paths.ChatUrl, isAuth, req))?.Url;

        #endregion Chat

        #region NRM Migration Confluence #750

        /// <summary>
        /// Both migration reads are authenticated GETs without parameters.
        /// </summary>
        public virtual async Task<GlobalUserInfo.Response> IsMigrationAvailable() => await Get<GlobalUserInfo.Response>(Paths.MigrationAvailable, true, null);

        public virtual async Task<MigrationDetails.Response> GetMigrationDetails() => await Get<MigrationDetails.Response>(Paths.MigrationDetails, true, null);

        #endregion

        #region NotificationList

        public virtual async Task<GetNotificationList.Response> GetNotificationList() => await Get<GetNotificationList.Response>(Paths.NotificationList, true, null);

        /// <summary>
        /// The request is built from the notification id alone; marking as read is a POST.
        /// </summary>
        public virtual async Task<ReadNotification.Response> ReadListNotification(string notificationId) => await Post<ReadNotification.Response>(Paths.NotificationRead, true, ReadNotification.Request.Create(notificationId));

        /// <summary>
        /// Fully qualified because the method has the same name as the DTO. The id travels in the
        /// query string of a DELETE.
        /// </summary>
        public virtual async Task<DeleteNotification.Response> DeleteListNotification(string notificationId) => await Delete<DeleteNotification.Response>(Paths.NotificationDelete, true, Proxies.Dtos.Notifications.DeleteNotification.Request.Create(notificationId));

        #endregion

        #region WalletSharing

        /// <summary>
        /// Both wallet-sharing reads build their request from the phone number only.
        /// </summary>
        public virtual async Task<WalletSharingInfoButtonDto.Response> GetWalletSharingInfoButton(string phonenumber) => await Get<WalletSharingInfoButtonDto.Response>(Paths.WalletSharingInfoButton, true, WalletSharingInfoButtonDto.Request.Create(phonenumber));

        public virtual async Task<WalletSharingDetailDto.Response> GetWalletSharingDetail(string phonenumber) => await Get<WalletSharingDetailDto.Response>(Paths.WalletSharingDetail, true, WalletSharingDetailDto.Request.Create(phonenumber));

        /// <summary>
        /// The main SIM and the SIM array are serialized together as the JSON body.
        /// </summary>
        public virtual async Task<WalletSharingConfermaConfigurazioneDto.Response> PostWalletSharingConfermaConfigurazione(string simPrincipale, WalletSharingSimObject[] listaSim) => await Post<WalletSharingConfermaConfigurazioneDto.Response>(Paths.WalletSharingConfirm, true, WalletSharingConfermaConfigurazioneDto.Request.Create(simPrincipale, listaSim));

        #endregion

        #region GigaSpesa

        /// <summary>
        /// Called by GigaSpesaLogic; the list is a GET and the popup and activation below are
        /// POSTs.
        /// </summary>
        public virtual async Task<GigaSpesaListaCooperativeDto.Response> GetGigaSpesaListaCooperative(GigaSpesaListaCooperativeDto.Request request) => await Get<GigaSpesaListaCooperativeDto.Response>(Paths.GigaSpesaCooperatives, true, request);

        public virtual async Task<GigaSpesaPopupDto.Response> PostGigaSpesaPopup(GigaSpesaPopupDto.Request request) => await Post<GigaSpesaPopupDto.Response>(Paths.GigaSpesaPopup, true, request);

        public virtual async Task<GigaSpesaActivationDto.Response> PostGigaSpesaActivation(GigaSpesaActivationDto.Request request) => await Post<GigaSpesaActivationDto.Response>(Paths.GigaSpesaActivation, true, request);

        #endregion

        #region GigaRegalo

        /// <summary>
        /// Giving data is a POST; the number check and the section texts are GETs.
        /// </summary>
        public virtual async Task<GigaRegaloRegalaGiga.Response> PostGigaRegalo_regalaGiga(GigaRegaloRegalaGiga.Request request) => await Post<GigaRegaloRegalaGiga.Response>(Paths.GigaRegaloGive, true, request);

        public virtual async Task<GigaRegaloCheckNumero.Response> GetGigaRegalo_checkNumero(GigaRegaloCheckNumero.Request request) => await Get<GigaRegaloCheckNumero.Response>(Paths.GigaRegaloCheckNumber, true, request);

        public virtual async Task<GigaRegaloTestiSezione.Response> GetGigaRegalo_testiSezione(GigaRegaloTestiSezione.Request request) => await Get<GigaRegaloTestiSezione.Response>(Paths.GigaRegaloTexts, true, request);

        #endregion

        #region RemoveAccount

        /// <summary>
        /// The removal popup is a cacheable GET, and the confirmation is a POST.
        /// </summary>
        public virtual async Task<RemoveAccountPopupDto.Response> GetRemoveAccountPopup() => await Get<RemoveAccountPopupDto.Response>(Paths.RemoveAccountPopup, true, null);

        public virtual async Task<RemoveAccountConfirmationDto.Response> PostRemoveAccountConfirmation(RemoveAccountConfirmationDto.Request request) => await Post<RemoveAccountConfirmationDto.Response>(Paths.RemoveAccountConfirmation, true, request);

        #endregion

        #region eSim

        /// <summary>
        /// An authenticated GET. EsimLogic turns its failures into ESimServiceException, mapping a
        /// 404 status on the envelope exception to a distinct error.
        /// </summary>
        public virtual async Task<ESimDto.Response> GetEsimParam(ESimDto.Request req) => await Get<ESimDto.Response>(Paths.ESimParam, true, req);

        #endregion
    }
}
