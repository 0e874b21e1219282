/*
 * Signs users in with a password or a social account, links social accounts, signs users out and
 * wipes local app state around those transitions. Each sign-in first clears credentials, every
 * logic cache and device app data, then calls the remote service, stores the result through
 * LoginInfoLogic, reads it back, clears the selected SIM and stores the widget token. Sign-out
 * calls the server first and clears local state only if that call succeeds. One lazily built
 * instance is shared, and each handler is looked up again through InterfacesResolver on every
 * access.
 */
using System.Linq;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Login;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using System.Reflection;
using ZalraLin.RenlaRia.Common.Utils.Extensions;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{

    public class AuthLogic : AnalyticsLogic
    {
        #region Constructors
        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds the single instance once, even when several
        /// threads ask for it at the same time.
        /// </summary>
        static readonly Lazy<AuthLogic> instance = new Lazy<AuthLogic>(() => new AuthLogic());

        private AuthLogic()
        {
        }
        #endregion

        #region Properties
        public static AuthLogic Instance { get { return instance.Value; } }

        /// <summary>
        /// No handler is cached, so each access resolves whatever implementation is registered at
        /// that moment.
        /// </summary>
        protected IDeviceHandler DeviceHandler { get { return InterfacesResolver.Resolve<IDeviceHandler>(); } }
        protected IPreferencesHandler PreferencesHandler { get { return InterfacesResolver.Resolve<IPreferencesHandler>(); } }
        protected IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }
        protected IAlertHandler AlertHandler { get { return InterfacesResolver.Resolve<IAlertHandler>(); } }
        protected ICredentialsHandler CrendentialsHandler { get { return InterfacesResolver.Resolve<ICredentialsHandler>(); } }

        #endregion

        #region Public Methods

        /// <summary>
        /// The resets run before the remote call, so if the login request throws, the old session
        /// is already gone and the exception reaches the caller. Returns the first stored
        /// LoginInfo, or null when none was saved.
        /// </summary>
        public async Task<LoginInfo> ExecuteLogin(string username, string password)
        {
            SafeResetCredentials();
            SafeResetDb();
            SafeResetDevices();

            var servicesResult = await RemoteDataService.ExecUserLogin(UserLogin.Request.Create(username, password, "form"));
            // The login event is logged after the server call returns, so a failed login logs
            // nothing.
            LogAnalyticsEvent(() => AnalyticsHandler.LogUserLogin());

            // The server result must be saved before GetAsync, because the returned value is read
            // back from local storage rather than taken from the response.
            LoginInfoLogic.Instance.SyncLocalData(servicesResult);

            var loginInfo = await LoginInfoLogic.Instance.GetAsync();
            UserSimLogic.Instance.SetSelectedSim(null);

           if(servicesResult.TokenWidget != null)
           {
                CrendentialsHandler.SetTokenWidget(servicesResult.TokenWidget);
            }
            return loginInfo.FirstOrDefault();
        }

        /// <summary>
        /// Follows the same path as ExecuteLogin, but the token goes to the social login endpoint
        /// chosen by socialType, and the result can be null.
        /// </summary>
        public async Task<LoginInfo> ExecuteSocialLogin(string oauth_token, string oauth_verifier, string _from, string socialType)
        {
            SafeResetCredentials();
            SafeResetDb();
            SafeResetDevices();

            var servicesResult = await RemoteDataService.ExecSocialLogin(SocialLogin.Request.Create(oauth_token, oauth_verifier, "form"), socialType);

            LoginInfoLogic.Instance.SyncLocalData(servicesResult);

            var loginInfo = await LoginInfoLogic.Instance.GetAsync();
            UserSimLogic.Instance.SetSelectedSim(null);

            if (!string.IsNullOrEmpty(servicesResult.TokenWidget))
            {
                CrendentialsHandler.SetTokenWidget(servicesResult.TokenWidget);
            }

            if (loginInfo != null)
                return loginInfo.FirstOrDefault();
            else
                return null;
        }

        /// <summary>
        /// Links a social account to username and password credentials. No state is cleared first,
        /// so the current local data is overwritten only by what SyncLocalData writes.
        /// </summary>
        public async Task<LoginInfo> ExecuteSocialAssociation(string oauth_token, string oauth_verifier, string _from, string username, string password, string socialType)
        {
            var servicesResult = await RemoteDataService.ExecSocialAssociation(SocialAssociation.Request.Create(oauth_token, oauth_verifier, username, password, "form"), socialType);

            LoginInfoLogic.Instance.SyncLocalData(servicesResult);

            var loginInfo = await LoginInfoLogic.Instance.GetAsync();
            UserSimLogic.Instance.SetSelectedSim(null);

            CrendentialsHandler.SetTokenWidget(servicesResult.TokenWidget);

            return loginInfo.FirstOrDefault();
        }

        public async Task ExecuteSocialAssociationSettings(string oauth_token, string oauth_verifier, string socialType)
        {
            await RemoteDataService.ExecSocialAssociationSettings(SocialAssociationSettings.Request.Create(oauth_token, oauth_verifier), socialType);
        }


        public async Task<DeleteSocialAssociation.Response> DelSocialAssociation(string key)
        {
            var response = await RemoteDataService.DeleteSocialAssociation(DeleteSocialAssociation.Request.Create(key));
            return response;
        }


        public async Task<SocialAccountList.Response> GetSocialAccountList()
        {
            var response = await RemoteDataService.GetAccountList(SocialAccountList.Request.Create());
            return response;
        }


        /// <summary>
        /// Any failure, network or otherwise, becomes a null result, so callers must treat null as
        /// "no popup".
        /// </summary>
        public async Task<GetPopupUpdate.Response> GetPopupUpdateService()
        {
            try
            {
                var response = await RemoteDataService.GetPopupUpdate();
                return response;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the server logout and all resets finish. Any exception is handed
        /// to ExceptionProvider and turned into false, and because the server call comes first, a
        /// failed request leaves all local data in place.
        /// </summary>
        public async Task<bool> ExecuteLogout()
        {
            try
            {
                await RemoteDataService.ExecUserLogout(UserLogout.Request.Create(DeviceHandler.GetUniqueIdentifier()));

                // The app token is cleared right after the server accepts the logout, before the
                // preference and storage wipes.
                InterfacesResolver.Resolve<ICredentialsHandler>().ResetTokenApp();

                if (InterfacesResolver.Resolve<IDeviceHandler>().GetPlatformName().Equals("android"))
                {
                    PreferencesHandler.Set("is_back", false);
                    PreferencesHandler.Set("url_back", string.Empty);
                }

                UserSimLogic.Instance.SetSelectedSim(null);

                SafeResetCredentials();
                SafeResetPreferences();
                SafeResetDb();
                SafeResetDevices();
  
                return true;
            }
            catch (Exception e)
            {
                ExceptionProvider.Instance.ProcessServerExpection(e, null, true);
                return false;
            }
        }

        /// <summary>
        /// Posts a form-encoded OAuth authorization-code exchange with Google's standard
        /// parameters, including offline access, and returns the token string from
        /// RemoteDataService.
        /// </summary>
        public async Task<string> GetGoogleRefreshToken(string serverCode)
        {
            Dictionary<String, String> parameters = new Dictionary<String, String>
            {
                { "grant_type", "authorization_code" },
                { "client_id", "YOUR_GOOGLE_CLIENT_ID" },
                { "client_secret", "YOUR_GOOGLE_CLIENT_SECRET" },
                { "code", serverCode },
                { "redirect_uri", "https://private.provider.example/redirectLogin/socialLogin/codeGoogle"},
                { "prompt", "consent" },
                { "access_type", "offline" }
            };

            var content = new FormUrlEncodedContent(parameters);

            string googleRefreshToken = string.Empty;
            try
            {
                // If the exchange fails, the app token is reset and the empty string set above is
                // returned, so callers can test for empty.
                googleRefreshToken = await RemoteDataService.GetGoogleRefreshToken(content);
            } 
            catch(Exception)
            {
                ZalraLin.RenlaRia.Common.Utils.InterfacesResolver.Resolve<ICredentialsHandler>().ResetTokenApp();
            }
  
            return googleRefreshToken;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Wipes every preference except a few flags, which are read before Clear and written back
        /// after it. The defaults matter when a key is missing: a missing tutorial flag comes back
        /// as true, and the other two come back as false.
        /// </summary>
        public void SafeResetPreferences()
        {
            var backup_skip_tutorial = PreferencesHandler.GetBoolean("skip_app_tutorial", true);
            var backup_skip_tour_guide = PreferencesHandler.GetBoolean("skip_app_tour_guide", false);
            var backup_skip_term_privacy = PreferencesHandler.GetBoolean("skill_app_terms_and_privacy", false);
            var backup_user_last_cf = PreferencesHandler.GetString("user_last_cf", null);
            // The default-number key is built from the last user code. For example, with
            // user_last_cf "A1" the key is "default_numberA1". With no stored code, null joins as
            // empty and the key becomes "default_number".
            var backup_user_last_default_number = PreferencesHandler.GetString("default_number"+ PreferencesHandler.GetString("user_last_cf",null), null);

            // Country offer flags are saved before Clear and restored afterwards by
            // SetCountriesPreferences. The order matters, because reversing the two calls would
            // restore flags that were already erased.
            WelcomeCountryOfferLogic.BackupFlags();

            PreferencesHandler.Clear();

            PreferencesHandler.Set("user_last_cf", backup_user_last_cf);
            PreferencesHandler.Set("default_number"+ backup_user_last_cf, backup_user_last_default_number);
            PreferencesHandler.Set("skip_app_tutorial", backup_skip_tutorial);
            PreferencesHandler.Set("skip_app_tour_guide", backup_skip_tour_guide);
            PreferencesHandler.Set("skill_app_terms_and_privacy", backup_skip_term_privacy);

            WelcomeCountryOfferLogic.SetCountriesPreferences();
        }

        public void SafeResetDevices()
        {
            DeviceHandler.ClearAppData();
        }

        private void SafeResetCredentials()
        {
            CrendentialsHandler.ResetCredentials();
            CrendentialsHandler.ResetTokenWidget();
        }

        private void SafeResetDb()
        {
            // Finds every concrete type in the assembly that defines BaseLogic<> and derives from
            // any closed form of it, then empties each one's store.
            Type typeToCheck = typeof(BaseLogic<>);

            var typesRelatedToBaseLogic = typeToCheck.GetTypeInfo().Assembly.DefinedTypes.Where(myType => myType.BaseType != null && (!myType.IsAbstract)).ToList().Where(myType => myType.IsSubclassOfRawGeneric(typeToCheck.GetTypeInfo()));

            foreach (TypeInfo logicType in typesRelatedToBaseLogic)
            {
                // Only types that expose a readable property named Instance and a parameterless
                // RemoveAll are cleared. Any other type is skipped without error.
                var instanceProp = logicType.AsType().GetRuntimeProperty("Instance");

                if (instanceProp != null && instanceProp.CanRead)
                {

                    // Passing null as the target reads Instance as a static property, giving the
                    // singleton that RemoveAll then runs on.
                    var instance = instanceProp.GetValue(null);

                    MethodInfo mi = logicType.AsType().GetRuntimeMethod("RemoveAll", new Type[] { });

                    if (mi != null)
                        mi.Invoke(instance, new object[] { });
                }
            }
        }
        #endregion

    }
}
