/*
 * Stores RechargeAutomaticConfig records in SQLite and queries them on the async connection by Id,
 * phone number or contract id. Each query blocks on its task through Result and returns plain
 * objects to the caller.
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
    internal class RechargeAutomaticConfigRepository : BaseSqliteRepository<RechargeAutomaticConfig>, IRechargeAutomaticConfigRepository
    {
        public RechargeAutomaticConfigRepository() : base() { }
        public RechargeAutomaticConfigRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Returns the first row with this Id, or null when there is none.
        /// </summary>
        public RechargeAutomaticConfig FindById(Int32 id)
        {
            return conn.Table<RechargeAutomaticConfig>().Where(e => e.Id == id).FirstOrDefaultAsync().Result;
        }

        /// <summary>
        /// If several rows share the phone number, only the first one the query returns is given
        /// back.
        /// </summary>
        public RechargeAutomaticConfig FindByPhoneNumber(String phoneNumber)
        {
            return conn.Table<RechargeAutomaticConfig>().Where(e => e.PhoneNumber == phoneNumber).FirstOrDefaultAsync().Result;
        }

        /// <summary>
        /// Gives a list that is empty, not null, when no row has this contract id.
        /// </summary>
        public IEnumerable<RechargeAutomaticConfig> FindByContractId(String contractId)
        {
            return conn.Table<RechargeAutomaticConfig>().Where(e => e.ContractId == contractId).ToListAsync().Result;
        }
    }
}
