/*
 * Email alert setting: an enabled flag read from "enable" and the address to use.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserAlertsEmailDto
    {
        [JsonProperty("enable")]
        public bool IsEnabled { get; set; }

        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Builds the DTO from its two values with no checks, so a null address is kept as is.
        /// </summary>
        public static UserAlertsEmailDto Create(bool isEnabled, string emailAddress)
        {
            return new UserAlertsEmailDto
            {
                IsEnabled = isEnabled,
                EmailAddress = emailAddress
            };
        }
    }
}
