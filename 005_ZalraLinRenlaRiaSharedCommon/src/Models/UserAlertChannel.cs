/*
 * A delivery channel for one alert type, stored in the AlertChannel table with its alert type, raw
 * channel string, enabled flag and recipient. The channel string is mapped to AlertChannelType on
 * read, and a factory turns an alert DTO into an SMS channel and an email channel.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using SQLite.Net.Attributes;
using System;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("AlertChannel")]
    public class UserAlertChannel : ISqliteObj
    {
        [PrimaryKey, Column("Id"), AutoIncrement]
        public int Id { get; set; }

        [Column("AlertType")]
        public AlertType AlertType { get; set; }

        [Column("ChannelType")]
        public string ChannelTypeStr { get; set; }

        [Column("IsEnabled")]
        public bool IsEnabled { get; set; }

        [Column("Recipient")]
        public string Recipient { get; set; }

        [Ignore]
        public AlertChannelType ChannelType
        {
            get
            {
                // Unlike UserAlert.AlertType, an unknown or null string maps to None instead of
                // throwing.
                switch(ChannelTypeStr)
                {
                    case "sms":
                        return AlertChannelType.Sms;
                    case "email":
                        return AlertChannelType.Email;
                    default:
                        return AlertChannelType.None;
                }
            }
        }

        public static UserAlertChannel Create(String channelTypeStr, String recipient, bool isEnabled, AlertType alertType)
        {
            return new UserAlertChannel {
                ChannelTypeStr = channelTypeStr,
                IsEnabled = isEnabled,
                Recipient = recipient,
                AlertType = alertType
            };
        }

        /// <summary>
        /// Always returns two channels, SMS first, then email. A missing Sms or Email part still
        /// yields its channel with a null recipient and IsEnabled false; for example, a DTO with
        /// only Email set gives an SMS channel (null, false) and an email channel carrying its
        /// address and flag.
        /// </summary>
        public static IEnumerable<UserAlertChannel> Create(UserAlertDto obj, AlertType alertType)
        {
            Models.UserAlertChannel smsChannel = Create("sms", obj.Sms?.PhoneNumber, (obj.Sms != null && obj.Sms.IsEnabled), alertType);
            Models.UserAlertChannel emailChannel = Create("email", obj.Email?.EmailAddress, (obj.Email != null && obj.Email.IsEnabled), alertType);

            List<Models.UserAlertChannel> result = new List<UserAlertChannel>();
            result.Add(smsChannel);
            result.Add(emailChannel);

            return result;
        }
    }
}
