/*
 * Describes a history query keyed by an optional timestamp, and its response of
 * PushNotificationDto items under "list". Create copies the nullable value as given, so a null
 * timestamp still yields a request. This response derives from EmptyResponse but does not
 * implement IRenlaRiaResponse.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public static class GetNotificationsHistory
    {
        public class Request 
        {
            [JsonProperty(PropertyName = "timestamp")]
            public DateTime? Timestamp { get; set; }

            public static Request Create(DateTime? timestamp)
            {
                return new Request
                {
                    Timestamp = timestamp,
                };
            }
        }

        public class Response : EmptyResponse
        {
            [JsonProperty(PropertyName = "list")]
            public IEnumerable<PushNotificationDto> List { get; set; }
        }
    }
}
