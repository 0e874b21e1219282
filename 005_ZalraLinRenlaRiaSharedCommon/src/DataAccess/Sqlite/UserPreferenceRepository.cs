/*
 * Internal SQLite repository for UserPreference records with no members of its own beyond
 * constructors that forward an optional database name.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserPreferenceRepository : BaseSqliteRepository<UserPreference>, IUserPreferenceRepository
    {
        public UserPreferenceRepository() : base() { }
        public UserPreferenceRepository(String dbname) : base(dbname) { }
    }
}
