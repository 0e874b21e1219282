/*
 * Stores StreetType records in SQLite and fetches a single one by its Key.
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
    internal class StreetTypeRepository : BaseSqliteRepository<StreetType>, IStreetTypeRepository
    {
        public StreetTypeRepository() : base() { }
        public StreetTypeRepository(String dbname) : base(dbname) { }

        public StreetType FindSingle(string key)
        {
            // The query runs on the async connection. Reading Result blocks until it finishes and
            // gives the first row with a matching Key, or null.
            var s = conn.Table<StreetType>().Where(e => e.Key == key).FirstOrDefaultAsync();

            return s.Result;
        }
    }
}
