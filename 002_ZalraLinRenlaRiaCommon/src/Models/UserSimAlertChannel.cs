/*
 * A notification channel of a SIM alert, tied to the SIM by phone number; the DTO factory expands
 * one alert DTO into its SMS and email channels.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserSimAlertChannel : UserAlertChannel
    {
        public string PhoneNumber { get; set; }

        public static UserSimAlertChannel Create(string channelTypeStr, string recipient, bool isEnabled, AlertTypeEnum alertType, string phoneNumber)
        {
            return new UserSimAlertChannel
            {
                ChannelTypeStr = channelTypeStr,
                IsEnabled = isEnabled,
                Recipient = recipient,
                AlertTypeEnum = alertType,
                PhoneNumber = phoneNumber
            };
        }

        public static IEnumerable<UserSimAlertChannel> Create(UserAlertDto obj, AlertTypeEnum alertType, string phoneNumber)
        {
            var sms = UserSimAlertChannel.Create("sms", obj.Sms?.PhoneNumber, obj.Sms != null && obj.Sms.IsEnabled, alertType, phoneNumber);
            var email = UserSimAlertChannel.Create("email", obj.Email?.EmailAddress, obj.Email != null && obj.Email.IsEnabled, alertType, phoneNumber);
            // Always returns two entries, SMS first and then email. A missing Sms or Email part
            // gives that channel a null recipient and IsEnabled set to false.
            return new List<UserSimAlertChannel> { sms, email };
        }
    }
}
