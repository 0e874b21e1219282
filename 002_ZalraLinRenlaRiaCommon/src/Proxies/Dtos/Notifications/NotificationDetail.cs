/*
 * Describes one notification as it appears in a list response. Every property uses its JSON key as
 * its C# name, except clickAction, which maps "click_action". position and countTotale are ints
 * and letta is a bool, so absent keys leave 0 and false.
 */
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public class NotificationDetail
    {
        [JsonProperty(PropertyName = "pushNotificationLoggerId")]
        public string pushNotificationLoggerId { get; set; }

        [JsonProperty(PropertyName = "dataInvio")]
        public string dataInvio { get; set; }

        [JsonProperty(PropertyName = "titolo")]
        public string titolo { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string message { get; set; }

        [JsonProperty(PropertyName = "position")]
        public int position { get; set; }

        [JsonProperty(PropertyName = "countTotale")]
        public int countTotale { get; set; }

        [JsonProperty(PropertyName = "letta")]
        public bool letta { get; set; }

        [JsonProperty(PropertyName = "click_action")]
        public string clickAction { get; set; }
    }
}
