/*
 * SMS alert setting: an enabled flag and a number read from the "sim" key.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserAlertsSmsDto
    {
        [JsonProperty("enable")]
        public bool IsEnabled { get; set; }

        [JsonProperty("sim")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Builds the DTO from its two values without validating the number.
        /// </summary>
        public static UserAlertsSmsDto Create(bool isEnabled, string phoneNumber )
        {
            return new UserAlertsSmsDto
            {
                IsEnabled = isEnabled,
                PhoneNumber = phoneNumber
            };
        }
    }
}
