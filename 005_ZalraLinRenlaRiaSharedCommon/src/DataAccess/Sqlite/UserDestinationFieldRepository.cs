/*
 * Internal SQLite repository for UserDestinationField records; every operation comes from
 * BaseSqliteRepository, which receives any database name given.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserDestinationFieldRepository : BaseSqliteRepository<UserDestinationField>, IUserDestinationFieldRepository
    {
        public UserDestinationFieldRepository() : base() { }
        public UserDestinationFieldRepository(String dbname) : base(dbname) { }
    }
}
