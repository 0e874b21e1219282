/*
 * Alert settings for a line, split into an SMS channel and an email channel. Each channel has an
 * enabled flag and a destination: the SIM number or the email address.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class UserAlertDto
    {
        [JsonProperty("sms")]
        public UserAlertsSmsDto Sms { get; set; }

        [JsonProperty("mail")]
        public UserAlertsEmailDto Email { get; set; }
    }

    /// <summary>
    /// Both channel classes read their flag from the key enable, and each class's Create fills both
    /// of its fields in one call.
    /// </summary>
    public class UserAlertsSmsDto
    {
        [JsonProperty("enable")]
        public bool IsEnabled { get; set; }

        [JsonProperty("sim")]
        public string PhoneNumber { get; set; }

        public static UserAlertsSmsDto Create(bool isEnabled, string phoneNumber)
        {
            return new UserAlertsSmsDto
            {
                IsEnabled = isEnabled,
                PhoneNumber = phoneNumber
            };
        }
    }

    public class UserAlertsEmailDto
    {
        [JsonProperty("enable")]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// The address is read from the key emailAddress, while the SMS number is read from the key
        /// sim.
        /// </summary>
        [JsonProperty("emailAddress")]
        public string EmailAddress { get; set; }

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
