/*
 * Groups a user's SMS and email alert settings; Email is read from the "mail" key.
 */
namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared {
    using Newtonsoft.Json;

    public class UserAlertDto {
        [JsonProperty("sms")]
        public UserAlertsSmsDto Sms { get; set; }

        [JsonProperty("mail")]
        public UserAlertsEmailDto Email { get; set; }
    }
}
