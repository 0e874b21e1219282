/*
 * Holds FAQ content that names an in-app action by a string code.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class FaqContentActionDto : IFaqElementContentDto
    {
        /// <summary>
        /// Known values for Action; Action itself is a plain string, so a value outside this list
        /// still deserializes and must be handled by whoever reads it.
        /// </summary>
        public const string ACTION_TRAFFIC_COSTS = "traffic_costs";
        public const string ACTION_TOP_UP = "top_up";
        public const string ACTION_DASHBOARD_ACTIVE_PROMOTIONS = "dashboard_active_promotions";
        public const string ACTION_ACTIVE_PROMOTIONS = "active_promotions";
        public const string ACTION_AVAILABLE_PROMOTIONS = "available_promotions";
        public const string ACTION_TOP_UP_SETTINGS = "top_up_settings";
        public const string ACTION_SETTINGS = "settings";
        public const string ACTION_APP_STORE = "app_store";
        public const string ACTION_RENEW_INTERNET_PROMOTION = "renew_internet_promotion";
        public const string ACTION_ADD_INTERNET_PACKAGES = "add_internet_packages";

        /// <summary>
        /// Filled from the "action" key; nothing here checks it against the constants above.
        /// </summary>
        [JsonProperty(PropertyName = "action")]
        public string Action { get; set; }
    }
}
