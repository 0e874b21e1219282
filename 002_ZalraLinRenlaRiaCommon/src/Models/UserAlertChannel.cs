/*
 * Describes one delivery channel of an alert: its type string, recipient and enabled flag. The DTO
 * overload always builds an sms and an email entry.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserAlertChannel : BaseModel
    {
        public AlertTypeEnum AlertTypeEnum { get; set; }
        public string ChannelTypeStr { get; set; }
        public bool IsEnabled { get; set; }
        public string Recipient { get; set; }

        public AlertChannelTypeEnum ChannelTypeEnum
        {
            get
            {
                // An unknown or null string maps to None rather than throwing, unlike the alert
                // type mapping.
                switch (ChannelTypeStr)
                {
                    case "sms":
                        return AlertChannelTypeEnum.Sms;
                    case "email":
                        return AlertChannelTypeEnum.Email;
                    default:
                        return AlertChannelTypeEnum.None;
                }
            }
        }

        public static UserAlertChannel Create(string channelTypeStr, string recipient, bool isEnabled, AlertTypeEnum alertType) =>
            new UserAlertChannel
            {
                ChannelTypeStr = channelTypeStr,
                IsEnabled = isEnabled,
                Recipient = recipient,
                AlertTypeEnum = alertType
            };

        /// <summary>
        /// A null obj throws. If a section is missing, that channel still appears, with a null
        /// recipient and disabled.
        /// </summary>
        public static IEnumerable<UserAlertChannel> Create(UserAlertDto obj, AlertTypeEnum alertType)
        {
            var sms = Create("sms", obj.Sms?.PhoneNumber, obj.Sms != null && obj.Sms.IsEnabled, alertType);
            var email = Create("email", obj.Email?.EmailAddress, obj.Email != null && obj.Email.IsEnabled, alertType);

            // The order is always sms first, then email.
            return new List<UserAlertChannel>()
            {
                sms,
                email
            };
        }
    }
}
