/*
 * Stores UserSim records in SQLite and picks out either the SIM flagged as default or the one with
 * a given phone number.
 */
using System;
using System.Linq;

using System.Linq.Expressions;
using SQLite.Net;
using SQLite.Net.Async;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserSimRepository : BaseSqliteRepository<UserSim>, IUserSimRepository
    {
        public UserSimRepository() : base() { }
        public UserSimRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Takes the first SIM with IsDefault set. If several are flagged, the order Find returns
        /// decides which one is chosen, and null means none is flagged.
        /// </summary>
        public UserSim FindDefault()
        {
            return Find().FirstOrDefault(e => e.IsDefault);
        }

        /// <summary>
        /// Returns the first SIM with this phone number, or null.
        /// </summary>
        public UserSim FindByPhoneNumber(String phoneNumber)
        {
            return Find().FirstOrDefault(e => e.PhoneNumber == phoneNumber);
        }
    }
}
