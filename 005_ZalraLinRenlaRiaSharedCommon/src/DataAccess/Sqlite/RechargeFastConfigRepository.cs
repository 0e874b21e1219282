/*
 * Stores RechargeFastConfig records in SQLite and looks them up by Id, phone number or contract
 * id. Each lookup builds a query on the async connection and waits for its result synchronously.
 */
using System;
using System.Collections.Generic;

using System.Linq.Expressions;
using SQLite.Net;
using SQLite.Net.Async;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class RechargeFastConfigRepository : BaseSqliteRepository<RechargeFastConfig>, IRechargeFastConfigRepository
    {
        public RechargeFastConfigRepository() : base() { }
        public RechargeFastConfigRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Yields the first row whose Id equals id, or null when no row has it.
        /// </summary>
        public RechargeFastConfig FindById(Int32 id)
        {
            return conn.Table<RechargeFastConfig>().Where(e => e.Id == id).FirstOrDefaultAsync().Result;
        }

        /// <summary>
        /// Gives one row even when several share the number: the first the query yields, or null.
        /// </summary>
        public RechargeFastConfig FindByPhoneNumber(String phoneNumber)
        {
            return conn.Table<RechargeFastConfig>().Where(e => e.PhoneNumber == phoneNumber).FirstOrDefaultAsync().Result;
        }

        /// <summary>
        /// Returns every matching row as a list, which is empty when nothing matches.
        /// </summary>
        public IEnumerable<RechargeFastConfig> FindByContractId(String contractId)
        {
            return conn.Table<RechargeFastConfig>().Where(e => e.ContractId == contractId).ToListAsync().Result;
        }
    }
}
