/*
 * Holds the user's stored alert channels as one lazily created shared instance. It can filter
 * those channels by alert type, or save a batch locally and then send the SMS and email entries to
 * the remote service in a single update request. SaveAsync writes every channel through the base
 * Save before it decides whether to call the remote service, so local rows change even when the
 * remote update is skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserAlertChannelLogic : BaseLogic<UserAlertChannel>
    {
        private static readonly Lazy<UserAlertChannelLogic> instance = new Lazy<UserAlertChannelLogic>(() => { return new UserAlertChannelLogic(); });
        public static UserAlertChannelLogic Instance { get { return instance.Value; } }

        private UserAlertChannelLogic() : base() { }

        public IEnumerable<UserAlertChannel> GetByAlertType(AlertTypeEnum alertType)
        {
            var channels = this.objList;
            if (channels == null) return null;
            // Returns null when the base list is null; otherwise it filters a ToList copy, so
            // later changes to the stored list do not affect the result.
            return channels.ToList().Where((obj) => (obj.AlertTypeEnum == alertType));
        }

        public async Task<bool> SaveAsync(IEnumerable<UserAlertChannel> channels)
        {
            // Only the last channel of each type in the batch is kept, and a type that is absent
            // goes into the request as null.
            UserAlertsSmsDto smsChannel = null;
            UserAlertsEmailDto emailChannel = null;

            bool allowRemoteUpdate = true;
            foreach(var channel in channels)
            {
                // Add to database
                base.Save(channel);

                // Add channels inside single DTO
                switch(channel.ChannelTypeEnum)
                {
                    case AlertChannelTypeEnum.Sms:
                        // An enabled SMS channel with a blank recipient blocks the remote call for
                        // the whole batch; email recipients are not checked.
                        if(string.IsNullOrWhiteSpace(channel.Recipient) && channel.IsEnabled) allowRemoteUpdate = false;
                        smsChannel = UserAlertsSmsDto.Create(channel.IsEnabled, channel.Recipient);
                        break;
                    case AlertChannelTypeEnum.Email:
                        emailChannel = UserAlertsEmailDto.Create(channel.IsEnabled, channel.Recipient);
                        break;
                }
            }
            if(allowRemoteUpdate) {
                // Execute remote request
                var request = UpdateUserAlerts.Request.Create(smsChannel, emailChannel);
                await this.RemoteDataService.UpdateUserAlerts(request);
            }
            // False means the remote update was skipped; true means it was awaited without
            // throwing.
            return allowRemoteUpdate;
        }
    }
}
