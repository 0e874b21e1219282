/*
 * Shape of a push notification: an id, a title, a body, a timestamp, read and removed flags, a
 * type string and an untyped data payload.
 */
using Newtonsoft.Json;
using System;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared
{
    public class PushNotificationDto
    {
        /// <summary>
        /// These read-status strings are declared here, but the DTO stores read state as the IsRead
        /// flag.
        /// </summary>
        public const string STATUS_READ = "read";
        public const string STATUS_UNREAD = "unread";

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }
        [JsonProperty(PropertyName = "body")]
        public string Body { get; set; }
        [JsonProperty(PropertyName = "timestamp")]
        public DateTime Timestamp { get; set; }
        [JsonProperty(PropertyName = "isRead")]
        public bool IsRead { get; set; }
        [JsonProperty(PropertyName = "isRemoved")]
        public bool IsRemoved { get; set; }
        [JsonProperty(PropertyName = "notificationType")]
        public string NotificationType { get; set; }
        /// <summary>
        /// Kept as object, so its shape follows the payload and callers must convert it.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public object Data { get; set; }
    }
}
