/*
 * Keeps the cached alert channels for each number and alert type, and sends a batch of channel
 * changes to local storage and then, in one call, to the remote service.
 */
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserSimAlertChannelLogic : BaseLogic<UserSimAlertChannel>
    {
        private static readonly Lazy<UserSimAlertChannelLogic> instance =
            new Lazy<UserSimAlertChannelLogic>(() => { return new UserSimAlertChannelLogic(); });
        public static UserSimAlertChannelLogic Instance { get { return instance.Value; } }

        private UserSimAlertChannelLogic()
        {

        }

        public IEnumerable<UserSimAlertChannel> GetBy(string phoneNumber, AlertTypeEnum type)
        {
            if (objList == null) { return null; }
            // Returns null when nothing has been loaded. Otherwise it returns a deferred query
            // that is evaluated when enumerated.
            return objList.Where(x => x.PhoneNumber.Equals(phoneNumber) && x.AlertTypeEnum.Equals(type));
        }

        /// <summary>
        /// Each channel is saved locally before the remote update, so if UpdateSimAlerts throws,
        /// the local records keep the new values. For each flag the last item of that type wins,
        /// and a type missing from channels is sent as false. For example, [Email on, Sms off]
        /// sends sms=false and email=true.
        /// </summary>
        public async Task SaveAsync(IEnumerable<UserSimAlertChannel> channels, string phoneNumber)
        {
            var sms = false;
            var email = false;
            foreach (var item in channels)
            {
                Save(item);
                switch (item.ChannelTypeEnum)
                {
                    case AlertChannelTypeEnum.Email:
                        email = item.IsEnabled;
                        break;
                    case AlertChannelTypeEnum.Sms:
                        sms = item.IsEnabled;
                        break;
                    default:
                        break;
                }
            }

            await RemoteDataService.UpdateSimAlerts(UpdateUserSimAlerts.Request.Create(phoneNumber, sms, email));
        }
    }
}
