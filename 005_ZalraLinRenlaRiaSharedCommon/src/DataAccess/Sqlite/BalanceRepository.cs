/*
 * Stores Balance rows through the shared SQLite base and adds lookup and removal by phone number,
 * blocking on each async query.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http.Headers;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    class BalanceRepository : BaseSqliteRepository<Balance>, IBalanceRepository
    {
        public BalanceRepository() { }
        public BalanceRepository(string dbname) : base(dbname) { }

        public IEnumerable<Balance> FindByPhoneNumber(string phoneNumber)
        {
            return conn.Table<Balance>()
                .Where(e => e.PhoneNumber == phoneNumber).ToListAsync().Result;
        }

        /// <summary>
        /// Rebuilds the table without the matching rows: it reads every row whose number differs,
        /// empties the table with DeleteAll, then reinserts those rows with InsertAll. It returns
        /// true whenever no exception escapes.
        /// </summary>
        public bool DeleteByPhoneNumber(string phoneNumber)
        {
            List<Balance> toKeep = conn.Table<Balance>()
                .Where(e => e.PhoneNumber != phoneNumber).ToListAsync().Result;
            DeleteAll();
            InsertAll(toKeep);
            return true;
        }
    }
}
