/*
 * Shared string keys: broadcast intent actions, a preferences key, saved-state bundle keys, widget
 * analytics event and type names, and one more identifier. Values are matched by exact text, so
 * changing one breaks any sender or receiver still using the old string.
 */
namespace ZalraLin.RenlaRia.Client.Droid.MainApp.Utils
{
    public class Constants
    {
        /// <summary>
        /// Custom broadcast actions. GeneralTools sends the two refresh-on-resume ones as implicit
        /// intents with no extras, so any receiver registered for these strings gets them.
        /// </summary>
        public const string INTENT_COMPLETED_USER_SIM_SYNC = "renlaria.content.intent.COMPLETED_USER_SIM_SYNC";
        public const string INTENT_COMPLETED_USER_ME_SYNC = "renlaria.content.intent.COMPLETED_USER_ME_SYNC";
        public const string INTENT_CHANGE_USER_SIM_SELECTED = "renlaria.content.intent.CHANGE_USER_SIM_SELECTED";
        public const string INTENT_PROMOTION_SUCCESSFULL_RENEW = "renlaria.content.intent.PROMOTION_SUCCESSFULL_RENEW";
        public const string INTENT_ADDONS_SUCCESSFULL_ACTIVATION = "renlaria.content.intent.ADDONS_SUCCESSFULL_ACTIVATION";
        public const string INTENT_PROMOTION_SUCCESSFULL_ACTIVATION = "renlaria.content.intent.PROMOTION_SUCCESSFULL_ACTIVATION";
        public const string INTENT_NOTIFY_SEMAPHORE_ACTIVE = "renlaria.content.intent.NOTIFY_SEMAPHORE_ACTIVE";
        public const string INTENT_NOTIFY_SEMAPHORE_INACTIVE = "renlaria.content.intent.NOTIFY_SEMAPHORE_INACTIVE";
        public const string INTENT_NOTIFY_DENIED_REFRESH_ON_RESUME = "renlaria.content.intent.NOTIFY_DENIED_REFRESH_ON_RESUME";
        public const string INTENT_NOTIFY_ALLOW_REFRESH_ON_RESUME = "renlaria.content.intent.NOTIFY_ALLOW_REFRESH_ON_RESUME";

        /// <summary>
        /// Key under which widget counter data is cached in preferences. The stored string differs
        /// from the constant's name.
        /// </summary>
        public const string WIDGET_COUNTERS_CACHE_PREFERENCES_KEY = "WIDGET_COUNTERS_CACHE_KEY";

        /// <summary>
        /// Bundle keys for saved instance state. Saving and restoring must use the same key.
        /// </summary>
        public const string SAVED_INSTANCE_STATE_IS_BACK = "is_back";
        public const string SAVED_INSTANCE_STATE_URL_BACK = "url_back";

        /// <summary>
        /// Event names for widget button analytics. They keep to lowercase letters and underscores,
        /// which Firebase Analytics accepts in event names.
        /// </summary>
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_RICARICA = "event_button_ricarica";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_RINNOVA_PROMO = "event_button_rinnova_promo";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_OFFERTE_ATTIVABILI = "event_button_offerte_attivabili";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_LE_TUE_PROMO = "event_button_le_tue_promo";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_ADD_MINUTE = "event_button_add_minute";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_ADD_SMS = "event_button_le_add_sms";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_ADD_INTERNET = "event_button_add_internet";
        public const string ANALYTICS_WIDGET_EVENT_BUTTON_REFRESH = "event_button_refresh";
        public const string ANALYTICS_WIDGET_EVENT_LOAD_DATA = "event_button_load_data";

        /// <summary>
        /// Type labels for the three widget counters.
        /// </summary>
        public const string ANALYTICS_WIDGET_TYPE_VOCE = "voce";
        public const string ANALYTICS_WIDGET_TYPE_SMS = "sms";
        public const string ANALYTICS_WIDGET_TYPE_INTERNET = "internet";

        public const string PASSWORD_CREDENTIALS = "renlaria_auth";
    }
}
