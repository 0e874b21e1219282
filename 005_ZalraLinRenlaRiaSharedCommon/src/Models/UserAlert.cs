/*
 * An alert setting kept in the UserAlert table. Only Id and the raw alert type string are stored;
 * AlertType, IsEnabled and Channels are computed on each read, Channels by asking
 * UserAlertChannelLogic for this alert type's channels and IsEnabled by checking whether any of
 * those is enabled.
 */
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using System.Collections.Generic;
using System;
using System.Linq;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserAlert")]
    public class UserAlert : ISqliteObj
    {
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }

        [Column("AlertType")]
        public string AlertTypeStr { get; set; }

        [Ignore]
        public AlertType AlertType
        {
            get
            {
                // Only "other_operations" and "login" map to a value; any other string, null
                // included, throws NotImplementedException, which also makes Channels and
                // IsEnabled throw.
                switch(AlertTypeStr)
                {
                    case "other_operations":
                        return AlertType.OtherOperations;
                    case "login":
                        return AlertType.Login;
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        [Ignore]
        public bool IsEnabled
        {
            get
            {
                return (Channels.Where(e => e.IsEnabled).Count() > 0);
            }
        }

        [Ignore]
        public IEnumerable<UserAlertChannel> Channels
        {
            get
            {
                return UserAlertChannelLogic.Instance.GetByAlertType(AlertType);
            }
        }

        public static UserAlert Create(String alertType)
        {
            return new UserAlert { AlertTypeStr = alertType };
        }

        /// <summary>
        /// The DTO is not read; the alert returned is always a login alert.
        /// </summary>
        public static UserAlert Create(UserAlertDto alertsLogin)
        {
            return new UserAlert { AlertTypeStr = "login" };
        }
    }
}
