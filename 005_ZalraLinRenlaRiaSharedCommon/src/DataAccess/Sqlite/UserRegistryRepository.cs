/*
 * Internal SQLite repository for UserRegistry records; the base class does all the work, and the
 * constructors pass along any database name.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserRegistryRepository : BaseSqliteRepository<UserRegistry>, IUserRegistryRepository
    {
        public UserRegistryRepository() : base() { }
        public UserRegistryRepository(String dbname) : base(dbname) { }
    }
}
