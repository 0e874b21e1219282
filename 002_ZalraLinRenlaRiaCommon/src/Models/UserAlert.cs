/*
 * Represents one alert type, kept as its raw string. The enum form and the delivery channels are
 * derived on demand. The channels come from the channel logic, filtered by the enum, and IsEnabled
 * is true when any of them is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserAlert : BaseModel
    {
        public string AlertTypeStr { get; set; }

        public AlertTypeEnum AlertTypeEnum
        {
            get
            {
                // Only "other_operations" and "login" map. Any other value, including null, throws
                // NotImplementedException, which also makes Channels and IsEnabled throw.
                switch (AlertTypeStr)
                {
                    case ("other_operations"):
                        return AlertTypeEnum.OtherOperations;
                    case ("login"):
                        return AlertTypeEnum.Login;
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        public bool IsEnabled
        {
            get
            {
                // Queries the channels again on each read. Returns true if at least one is enabled
                // and false when there are none.
                return Channels.Where(e => e.IsEnabled).Count() > 0;
            }
        }
        public IEnumerable<UserAlertChannel> Channels => UserAlertChannelLogic.Instance.GetByAlertType(AlertTypeEnum);

        public static UserAlert Create(string alertType) =>
            new UserAlert
            {
                AlertTypeStr = alertType
            };

        /// <summary>
        /// Ignores its argument and always produces a login alert.
        /// </summary>
        public static UserAlert Create(UserAlertDto alertsLogin) =>
            new UserAlert
            {
                AlertTypeStr = "login"
            };
    }
}
