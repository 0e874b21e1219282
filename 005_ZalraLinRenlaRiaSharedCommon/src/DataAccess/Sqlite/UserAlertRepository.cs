/*
 * Internal SQLite repository for UserAlert records; the constructors only pass an optional
 * database name to BaseSqliteRepository.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class UserAlertRepository : BaseSqliteRepository<UserAlert>, IUserAlertRepository
    {
        public UserAlertRepository() : base() { }
        public UserAlertRepository(String dbname) : base(dbname) { }
    }
}
