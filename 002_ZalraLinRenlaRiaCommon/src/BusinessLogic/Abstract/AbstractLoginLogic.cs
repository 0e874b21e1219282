/*
 * Login-side helpers that wipe local state while keeping chosen settings. Each service property is
 * expression-bodied, so InterfacesResolver is asked again on every access and nothing is stored in
 * a field. SafeResetPreferences reads a fixed set of preferences, clears the store and writes them
 * back, with WelcomeCountryOfferLogic calls before the clear and after the writes.
 * SafeResetDevices clears app data and swallows any exception, and SafeResetCredentials resets
 * credentials and then the widget token.
 */
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using System;

namespace ZalraLin.RenlaRia.Common.BusinessLogic.Abstract
{
    public abstract class AbstractLoginLogic : AnalyticsLogic
    {
        protected IDeviceHandler DeviceHandler => InterfacesResolver.Resolve<IDeviceHandler>();
        protected IPreferencesHandler PreferencesHandler => InterfacesResolver.Resolve<IPreferencesHandler>();
        protected IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();
        protected IAlertHandler AlertHandler => InterfacesResolver.Resolve<IAlertHandler>();
        protected ICredentialsHandler CrendentialsHandler => InterfacesResolver.Resolve<ICredentialsHandler>();

        public void SafeResetPreferences()
        {
            // Every kept value is read before Clear; the defaults apply when a key is absent, so
            // on an empty store IS_FIRST_APP and skip_app_tutorial come back true and the rest
            // false, null or 0.
            bool IS_FIRST_APP = PreferencesHandler.GetBoolean("IS_FIRST_APP", true);
            bool skip_app_tutorial = PreferencesHandler.GetBoolean("skip_app_tutorial", true);
            bool skip_app_tour_guide = PreferencesHandler.GetBoolean("skip_app_tour_guide", false);
            bool skill_app_terms_and_privacy = PreferencesHandler.GetBoolean("skill_app_terms_and_privacy", false);
            bool skip_app_privacy_and_conditions_third_step = PreferencesHandler.GetBoolean("skip_app_privacy_and_conditions_third_step", false);
            bool login_remember_me = PreferencesHandler.GetBoolean("login_remember_me", false);
            string user_last_cf = PreferencesHandler.GetString("user_last_cf", null);
            // The key is the literal prefix joined to the stored user_last_cf; if that is null, C#
            // concatenation leaves just the prefix.
            string selectedNumber = PreferencesHandler.GetString("default_number" + PreferencesHandler.GetString("user_last_cf", null), null);
            bool isLightLoginLabelToShow = PreferencesHandler.GetBoolean("label_litelogin_in_loginpage", false);
            int SUCCESSFUL_COUNTER = PreferencesHandler.GetInt("SUCCESSFUL_COUNTER", 0);
            bool WAS_REVIEW_SHOWN = PreferencesHandler.GetBoolean("WAS_REVIEW_SHOWN", false);

            // Called before Clear, and paired with SetCountriesPreferences once the restores below
            // are done.
            WelcomeCountryOfferLogic.BackupFlags();

            // Every key not captured above is gone after this call.
            PreferencesHandler.Clear();

            PreferencesHandler.Set("IS_FIRST_APP", IS_FIRST_APP);
            PreferencesHandler.Set("user_last_cf", user_last_cf);
            // Written back under the same concatenated key, so a null user_last_cf lands on the
            // bare prefix again.
            PreferencesHandler.Set("default_number" + user_last_cf, selectedNumber);
            PreferencesHandler.Set("login_remember_me", login_remember_me);
            PreferencesHandler.Set("skip_app_tutorial", skip_app_tutorial);
            PreferencesHandler.Set("skip_app_tour_guide", skip_app_tour_guide);
            PreferencesHandler.Set("skill_app_terms_and_privacy", skill_app_terms_and_privacy);
            // Not restored from a previous value: every reset forces this key to true.
            PreferencesHandler.Set("call_service_for_save_firebase_token", true);
            PreferencesHandler.Set("label_litelogin_in_loginpage", isLightLoginLabelToShow);
            PreferencesHandler.Set("skip_app_privacy_and_conditions_third_step", skip_app_privacy_and_conditions_third_step);
            PreferencesHandler.Set("SUCCESSFUL_COUNTER", SUCCESSFUL_COUNTER);
            PreferencesHandler.Set("WAS_REVIEW_SHOWN", WAS_REVIEW_SHOWN);

            // Runs after all restores, so nothing written above overwrites what it sets.
            WelcomeCountryOfferLogic.SetCountriesPreferences();
        }

        public void SafeResetDevices()
        {
            // Any exception from ClearAppData is discarded, so the caller cannot tell whether
            // clearing succeeded.
            try
            {
                DeviceHandler.ClearAppData();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Protected, so only subclasses call it; if ResetCredentials throws, ResetTokenWidget is
        /// skipped.
        /// </summary>
        protected void SafeResetCredentials()
        {
            CrendentialsHandler.ResetCredentials();
            CrendentialsHandler.ResetTokenWidget();
        }
    }
}
