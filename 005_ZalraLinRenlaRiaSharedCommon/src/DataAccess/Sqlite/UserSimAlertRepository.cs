/*
 * Stores UserSimAlert records in SQLite and lists the alerts for one phone number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserSimAlertRepository : BaseSqliteRepository<UserSimAlert>, IUserSimAlertRepository
    {
        public UserSimAlertRepository() : base() { }
        public UserSimAlertRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Yields every alert from Find with this exact PhoneNumber; the sequence is empty when
        /// there are none.
        /// </summary>
        public IEnumerable<UserSimAlert> FindByPhoneNumber(string phoneNumber)
        {
            return Find().Where(e => e.PhoneNumber == phoneNumber);
        }
    }
}
