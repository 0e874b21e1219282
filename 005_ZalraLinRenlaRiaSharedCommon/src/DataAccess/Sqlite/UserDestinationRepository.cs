/*
 * Internal SQLite repository for UserDestination records that relies fully on
 * BaseSqliteRepository, passing it an optional database name.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserDestinationRepository : BaseSqliteRepository<UserDestination>, IUserDestinationRepository
    {
        public UserDestinationRepository() : base() { }
        public UserDestinationRepository(String dbname) : base(dbname) { }
    }
}
