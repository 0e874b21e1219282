/*
 * Internal SQLite repository for UserContact records, made only of two constructors forwarding an
 * optional database name.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserContactRepository : BaseSqliteRepository<UserContact>, IUserContactRepository
    {
        public UserContactRepository() : base() { }
        public UserContactRepository(String dbname) : base(dbname) { }
    }
}
