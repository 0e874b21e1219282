/*
 * Stores UserAlertChannel records in SQLite and lists the channels that belong to one alert type.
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
    internal class UserAlertChannelRepository : BaseSqliteRepository<UserAlertChannel>, IUserAlertChannelRepository
    {
        public UserAlertChannelRepository() : base() { }
        public UserAlertChannelRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Filters what Find returns down to channels with the given AlertType; a type with no
        /// channels yields an empty sequence.
        /// </summary>
        public IEnumerable<UserAlertChannel> FindByAlertType(AlertType alertType)
        {
            return Find().Where(e => e.AlertType == alertType);
        }
    }
}
