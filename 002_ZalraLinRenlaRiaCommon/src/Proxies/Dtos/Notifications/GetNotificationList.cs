/*
 * Holds a notification list response: three counts read from their own keys, next to the items
 * under "list". The counts arrive separately from the list, so nothing here checks that they match
 * the number of NotificationDetail entries.
 */
using System.Collections.Generic;

using Newtonsoft.Json;


using ZalraLin.RenlaRia.Common.Enumerators;

namespace ZalraLin.RenlaRia.Common.Proxies.Dtos.Notifications
{
    public class GetNotificationList
    {
        public class Response : EmptyResponse, IRenlaRiaResponse
        {
            [JsonProperty(PropertyName = "numeroTotale")]
            public int NumeroTotale { get; set; }

            [JsonProperty(PropertyName = "numeroLette")]
            public int NumeroLette { get; set; }

            [JsonProperty(PropertyName = "numeroNonLette")]
            public int NumeroNonLette { get; set; }

            [JsonProperty(PropertyName = "list")]
            public List<NotificationDetail> Notifications { get; set; }
        }
    }
}
