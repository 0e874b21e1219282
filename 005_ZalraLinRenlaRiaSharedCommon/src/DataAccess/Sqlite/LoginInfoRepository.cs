/*
 * Public SQLite repository for LoginInfo records; it adds nothing to BaseSqliteRepository beyond
 * two constructors that forward an optional database name.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    public class LoginInfoRepository : BaseSqliteRepository<LoginInfo>, ILoginInfoRepository
    {
        public LoginInfoRepository() : base() { }
        public LoginInfoRepository(String dbname) : base(dbname) { }
    }
}
