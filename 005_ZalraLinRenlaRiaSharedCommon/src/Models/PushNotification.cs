using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table(nameof(PushNotification))]
    public class PushNotification : ISqliteObj
    {
        [PrimaryKey, AutoIncrement, Column(nameof(Id))]
        public int Id { get; set; }
        [Column(nameof(RemoteId))]
        public string RemoteId { get; set; }
        [Column(nameof(Title))]
        public string Title { get; set; }
        [Column(nameof(Body))]
        public string Body { get; set; }
        [Column(nameof(Timestamp))]
        public DateTime Timestamp { get; set; }
        [Column(nameof(IsRead))]
        public bool IsRead { get; set; }
        [Column(nameof(IsRemoved))]
        public bool IsRemoved { get; set; }
        [Column(nameof(NotificationType))]
        public string NotificationType { get; set; }
        [Column(nameof(Data))]
        public string Data { get; set; }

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

        public static IEnumerable<PushNotification> Create(IEnumerable<PushNotificationDto> dtos)
        {
            return dtos.Select(e => Create(e));
        }
    }
}
