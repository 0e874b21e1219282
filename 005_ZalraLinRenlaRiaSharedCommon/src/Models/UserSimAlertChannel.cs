/*
 * A channel row for one SIM's alert, stored in the UserSimAlertChannel table; it adds the SIM's
 * phone number, which is distinct from Recipient, the DTO's SMS number or email address.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using System;
using SQLite.Net.Attributes;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserSimAlertChannel")]
    public class UserSimAlertChannel : UserAlertChannel, ISqliteObj
    {
        [Column("PhoneNumber")]
        public string PhoneNumber { get; set; }

        public static UserSimAlertChannel Create(String channelTypeStr, String recipient, bool isEnabled, AlertType alertType, string phoneNumber)
        {
            return new UserSimAlertChannel {
                ChannelTypeStr = channelTypeStr,
                IsEnabled = isEnabled,
                Recipient = recipient,
                AlertType = alertType,
                PhoneNumber = phoneNumber
            };
        }

        /// <summary>
        /// Mirrors UserAlertChannel.Create: always two channels, SMS then email, both tagged with
        /// the same phoneNumber; a missing DTO part gives a null recipient and IsEnabled false.
        /// </summary>
        public static IEnumerable<UserSimAlertChannel> Create(UserAlertDto obj, AlertType alertType, string phoneNumber)
        {
            Models.UserSimAlertChannel smsChannel = Create("sms", obj.Sms?.PhoneNumber, (obj.Sms != null && obj.Sms.IsEnabled), alertType, phoneNumber);
            Models.UserSimAlertChannel emailChannel = Create("email", obj.Email?.EmailAddress, (obj.Email != null && obj.Email.IsEnabled), alertType, phoneNumber);

            List<Models.UserSimAlertChannel> result = new List<UserSimAlertChannel>();
            result.Add(smsChannel);
            result.Add(emailChannel);

            return result;
        }
    }
}
