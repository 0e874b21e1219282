/*
 * Models a push notification from the service. It keeps the payload as a JSON string that GetData
 * turns back into a typed object on demand.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    public class PushNotification
    {
        public int Id { get; set; }
        public string RemoteId { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public DateTime Timestamp { get; set; }
        public bool IsRead { get; set; }
        public bool IsRemoved { get; set; }
        public string NotificationType { get; set; }
        public string Data { get; set; }

        /// <summary>
        /// Returns default(T) both when there is no payload and when the text cannot be parsed as
        /// T. Callers cannot tell a missing payload from a malformed one.
        /// </summary>
        public T GetData<T>()
        {
            if (Data == null)
                return default(T);

            try
            {
                return JsonConvert.DeserializeObject<T>(Data);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Id is not set; the service's identifier goes to RemoteId.
        /// </summary>
        public static PushNotification Create(PushNotificationDto dto)
        {
            return new PushNotification()
            {
                RemoteId = dto.Id,
                Body = dto.Body,
                NotificationType = dto.NotificationType,
                IsRead = dto.IsRead,
                IsRemoved = dto.IsRemoved,
                Timestamp = dto.Timestamp,
                Title = dto.Title,
                Data = Convert.ToString(dto.Data)
            };
        }

        /// <summary>
        /// Select is lazy, so each enumeration builds new PushNotification objects. A null dtos
        /// throws ArgumentNullException at this call.
        /// </summary>
        public static IEnumerable<PushNotification> Create(IEnumerable<PushNotificationDto> dtos)
        {
            return dtos.Select(e => Create(e));
        }
    }
}
