/*
 * Manages per-SIM alert channels. It reads them from the local store by phone number and alert
 * type. The batch save stores each channel locally, then sends one remote update with the SMS and
 * email enabled flags for the given phone number.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System.Collections.Generic;
using System.Threading.Tasks;
using System;


namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserSimAlertChannelLogic : BaseLogic<UserSimAlertChannel, IUserSimAlertChannelRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<UserSimAlertChannelLogic> instance = new Lazy<UserSimAlertChannelLogic>(() => new UserSimAlertChannelLogic());

        public static UserSimAlertChannelLogic Instance { get { return instance.Value; } }


        private UserSimAlertChannelLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new UserSimAlertChannelRepository())
        { }

        protected UserSimAlertChannelLogic(
            IRenlaRiaServices remoteService,
            IUserSimAlertChannelRepository localService) : base(remoteService, localService)
        { }

        public IEnumerable<UserSimAlertChannel> GetBy(string phoneNumber, AlertType type)
        {
            return LocalDataService.FindBy(phoneNumber, type);
        }

        /// <summary>
        /// The phone number comes from the parameter, not from the channels. Local saves happen
        /// first and stay even if the remote update then throws.
        /// </summary>
        public async Task SaveAsync(IEnumerable<UserSimAlertChannel> channels, string phoneNumber)
        {
            // A type with no channel in the list is sent as false. With several channels of one
            // type, the last one's IsEnabled wins.
            bool smsEnabled = false;
            bool emailEnabled = false;

            foreach (var channel in channels)
            {
                base.Save(channel);

                switch (channel.ChannelType)
                {
                    case AlertChannelType.Email:
                        emailEnabled = channel.IsEnabled;
                        break;
                    case AlertChannelType.Sms:
                        smsEnabled = channel.IsEnabled;
                        break;
                }
            }

            // This runs on every call, even for an empty list, which sends both flags as false.
            await this.RemoteDataService.UpdateSimAlerts(UpdateUserSimAlerts.Request.Create(phoneNumber, smsEnabled, emailEnabled));
        }
    }
}
