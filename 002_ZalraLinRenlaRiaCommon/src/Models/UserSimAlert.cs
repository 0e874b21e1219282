/*
 * An alert setting attached to one SIM through its phone number. Its channels and its SIM are
 * looked up through the business logic singletons on every access rather than stored.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserSimAlert : UserAlert
    {
        public string PhoneNumber { get; set; }

        public IEnumerable<UserSimAlertChannel> Channels
        {
            get
            {
                // The lookup key is this alert's phone number together with its AlertTypeEnum.
                return UserSimAlertChannelLogic.Instance.GetBy(PhoneNumber, AlertTypeEnum);
            }
        }

        public UserSim Sim
        {
            get {
                return UserSimLogic.Instance.GetByPhoneNumber(PhoneNumber);                 
            }
        }

        public static UserSimAlert Create(string alertTypeStr, string phoneNumber)
        {
            return new UserSimAlert
            {
                AlertTypeStr = alertTypeStr,
                PhoneNumber = phoneNumber
            };
        }

        public static UserSimAlert Create(UserAlertDto alertsLogin, string phoneNumber)
        {
            // The alert type here is always other_operations, and nothing is read from the DTO.
            return new UserSimAlert
            {
                AlertTypeStr = "other_operations",
                PhoneNumber = phoneNumber
            };
        }
    }
}
