/*
 * Manages a user's alert channels: local lookups by alert type, and a batch save that writes each
 * channel locally and then pushes one combined SMS/email update to the remote service.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserAlertChannelLogic : BaseLogic<UserAlertChannel, IUserAlertChannelRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<UserAlertChannelLogic> instance = new Lazy<UserAlertChannelLogic>(() => new UserAlertChannelLogic());

        public static UserAlertChannelLogic Instance { get { return instance.Value; } }


        private UserAlertChannelLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new UserAlertChannelRepository())
        { }

        protected UserAlertChannelLogic(
            IRenlaRiaServices remoteService,
            IUserAlertChannelRepository localService) : base(remoteService, localService)
        { }

        public IEnumerable<UserAlertChannel> GetByAlertType(AlertType alertType)
        {
            return LocalDataService.FindByAlertType(alertType);
        }

        /// <summary>
        /// Each channel is saved locally before the remote check, so local saves stand even when
        /// the remote update is skipped or throws. Returns false only when the remote update is
        /// skipped.
        /// </summary>
        public async Task<bool> SaveAsync(IEnumerable<UserAlertChannel> channels)
        {
            // Both stay null when no channel of that type is passed, and the request is then built
            // with null. An empty list sends a request with both null and returns true.
            UserAlertsSmsDto sms = null;
            UserAlertsEmailDto email = null;
            var allowRemoteUpdate = true;

            foreach (var channel in channels)
            {
                base.Save(channel);

                switch (channel.ChannelType)
                {
                    case AlertChannelType.Email:
                        // If several email channels are passed, the last one wins.
                        email = UserAlertsEmailDto.Create(channel.IsEnabled, channel.Recipient);
                        break;
                    case AlertChannelType.Sms:
                        // An enabled SMS channel with a blank recipient blocks the remote update.
                        // The flag is never reset, so an earlier blank-enabled SMS channel blocks
                        // the update even if a later one is valid.
                        if (String.IsNullOrWhiteSpace(channel.Recipient) && channel.IsEnabled)
                        {
                            allowRemoteUpdate = false;
                        }
                        sms = UserAlertsSmsDto.Create(channel.IsEnabled, channel.Recipient);
                        break;
                }
            }

            if (allowRemoteUpdate)
            {
                var request = UpdateUserAlerts.Request.Create(sms, email);
                await RemoteDataService.UpdateUserAlerts(request);
            }

            return allowRemoteUpdate;
        }
    }
}
