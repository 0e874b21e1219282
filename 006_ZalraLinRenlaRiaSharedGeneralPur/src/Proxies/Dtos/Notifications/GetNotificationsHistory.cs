/*
 * Requests the push-notification history from an optional timestamp. Response reads "list" into a
 * sequence of PushNotificationDto.
 */
using System;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Attributes;
using Newtonsoft.Json;

namespace ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Notifications
{
    public static class GetNotificationsHistory
    {
        public class Request
        {
            /// <summary>
            /// A null timestamp is accepted and stored as is, since Timestamp is a DateTime?.
            /// </summary>
            public static Request Create(DateTime? timestamp)
            {
                return new Request
                {
                    Timestamp = timestamp
                };
            }

            [JsonProperty(PropertyName = "timestamp")]
            public DateTime? Timestamp { get; set; }
        }

        public class Response : EmptyResponse
        {
            /// <summary>
            /// Stays null when the "list" key is absent.
            /// </summary>
            [JsonProperty(PropertyName = "list")]
            public IEnumerable<PushNotificationDto> List { get; set; }
        }
    }
}
