/*
 * Stores UserSimAlertChannel records in SQLite and selects the channels for one phone number and
 * one alert type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserSimAlertChannelRepository : BaseSqliteRepository<UserSimAlertChannel>, IUserSimAlertChannelRepository
    {
        public UserSimAlertChannelRepository() : base() { }
        public UserSimAlertChannelRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Both conditions must hold, so a channel of the right type on another phone number, or
        /// one on the same number with another type, is left out.
        /// </summary>
        public IEnumerable<UserSimAlertChannel> FindBy(String phoneNumber, AlertType alertType)
        {
            return Find().Where(e => e.AlertType == alertType && e.PhoneNumber == phoneNumber);
        }
    }
}
