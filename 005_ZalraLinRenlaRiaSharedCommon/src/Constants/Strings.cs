/*
 * Holds shared string constants: preference keys naming where settings are persisted, date format
 * patterns, sync and file reference identifiers, and a few literal values.
 */
namespace ZalraLin.RenlaRia.Shared.Common.Constants
{
	/// <summary>
	/// Constant strings which are valid throughout the entire application code base.
	/// </summary>
	public class Strings
	{
		/// <summary>
		/// These are .NET custom date patterns. The first gives day, full month name and four-digit
		/// year. The second gives day, month and year joined by hyphens.
		/// </summary>
		public const string DATE_FORMAT_FULL_MONTH = "dd MMMM yyyy";
		public const string DATE_FORMAT_HYPHEN_SEPARATOR = "dd-MM-yyyy";

		public const string PREF_KEY_EASY_CARD_CONFIGURATION = "start_easy";
		public const string PREF_KEY_AUTOMATIC_CARD_CONFIGURATION = "start_automatic";

		public const string VALUE_YOUR_LINE = "LINEA";
		public const string VALUE_OTHER = "PRINCIPALE";

		public const string TOUCH = "TOUCH";
		public const string FACE = "FACE";

		/// <summary>
		/// Changing any key value makes settings already saved under the old name unreachable.
		/// </summary>
		public const string PREF_KEY_START_WITH_MENU = "start_with_menu";
		public const string PREF_KEY_ENABLE_FINGERPRINT = "enable_fingerprint";
		public const string PREF_KEY_SKIP_APP_TUTORIAL = "skip_app_tutorial";
		public const string PREF_KEY_SKIP_APP_TERMS_AND_PRIVACY = "skill_app_terms_and_privacy";
		public const string PREF_KEY_SKIP_APP_TOUR_GUIDE = "skip_app_tour_guide";
		public const string PREF_KEY_SKIP_DASHBOARD_SWIPE_1_TOUR_GUIDE = "skip_dashboard_swipe_1_tour_guide";
		public const string PREF_KEY_TOKEN_APP = "token_app";

		public const string PREF_KEY_LOGIN_USERNAME = "login_username";
		public const string PREF_KEY_LOGIN_PASSWORD = "login_password";
		/// <summary>
		/// UserInfoLogic writes this flag after a successful password recovery change.
		/// </summary>
		public const string PREF_KEY_LOGIN_REMEMBER_ME = "login_remember_me";

		/// <summary>
		/// This is used as a prefix. BaseLogic appends the stored CF value to form the real key, so
		/// the default number is kept per CF.
		/// </summary>
		public const string PREF_KEY_DEFAULT_NUMBER = "default_number";
		public const string PREF_KEY_DEFAULT_NICKNAME = "default_nickname";
		public const string PREF_KEY_IS_IMPERSONATED = "is_impersonated";

		public const string PREF_KEY_UPDATE_POPUP_IGNORE = "update_popup_ignore";
		public const string PREF_KEY_UPDATE_NUMBER_VERSION = "update_number_version";
		public const string PREF_KEY_DAY_TO_UPDATE = "day_to_update";
		public const string PREF_KEY_END_DATE_TO_UPDATE = "end_date_to_update";

		/// <summary>
		/// This is written on each successful login sync and read when building the default-number
		/// key. Changing it detaches previously saved defaults.
		/// </summary>
		public const string PREF_KEY_CF = "user_last_cf";

		public const string IS_FIRST_TIME = "is_first_time";

		public const string PREF_KEY_TOKEN_SOCIAL = "token_social";
		public const string PREF_KEY_TOKEN_VERIFIER = "token_verifier";
		public const string PREF_KEY_GOOGLE_REFRESH = "google_refresh";

		public const string PREF_KEY_TOKEN_WIDGET = "token_widget";

		public const string KEY_TRUE = "true";
		public const string KEY_FALSE = "false";

		public const string SOCIAL_TYPE = "socialType";
		public const string TOKEN = "token";
		public const string TOKEN_VERIFIER = "tokenVerifier";
		public const string FB_EXPIRES = "fbExpires";
		public const string GOOGLE_REFRESH = "googleRefresh";

		public const string ACTIVITY = "activity";

		public const string SYNC_RECHARGES_ONLINE_AMOUNTS = "sync_recharges_online_amounts";
		public const string SYNC_RECHARGES_FAST_AMOUNTS = "sync_recharges_fast_amounts";
		public const string SYNC_RECHARGES_AUTOMATIC_AMOUNTS = "sync_recharges_automatic_amounts";
		public const string SYNC_RECHARGES_AUTOMATIC_THRESHOLD = "sync_recharges_automatic_threshold";
		public const string SYNC_USER_SIM_LIST = "sync_user_sim_list";
		public const string SYNC_NOTIFICATIONS = "sync_notifications";

		/// <summary>
		/// UserInfoLogic uses this to look up the avatar cache entry and passes it twice when
		/// creating that entry.
		/// </summary>
		public const string FILE_REFERENCE_USER_AVATAR = "img_user_avatar";
	}
}
