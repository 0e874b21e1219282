/*
 * An alert setting tied to one SIM by phone number, stored in its own UserSimAlert table and
 * reusing UserAlert's type mapping. Channels hides the base property with new, so SIM channels
 * come back only through a UserSimAlert reference, and the inherited IsEnabled still reads the
 * base per-type channels. Sim looks up the SIM by the same number.
 */
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserSimAlert")]
    public class UserSimAlert : UserAlert, ISqliteObj
    {
        [Column("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [Ignore]
        public new IEnumerable<UserSimAlertChannel> Channels
        {
            get
            {
                return BusinessLogic.UserSimAlertChannelLogic.Instance.GetBy(PhoneNumber, AlertType);
            }
        }

        [Ignore]
        public UserSim Sim
        {
            get
            {
                return BusinessLogic.UserSimLogic.Instance.GetByPhoneNumber(PhoneNumber);
            }
        }

        public static UserSimAlert Create(string alertTypeStr, string phoneNumber)
        {
            return new UserSimAlert { AlertTypeStr = alertTypeStr, PhoneNumber = phoneNumber };
        }

        /// <summary>
        /// The DTO is not read; the alert returned is always of type other_operations.
        /// </summary>
        public static UserSimAlert Create(UserAlertDto alertsLogin, string phoneNumber)
        {
            return new UserSimAlert {
                AlertTypeStr = "other_operations",
                PhoneNumber = phoneNumber
            };
        }
    }
}
