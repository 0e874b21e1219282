/*
 * Stores CreditCardInfo records in SQLite and adds a lookup by contract id on top of the base
 * repository.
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
    internal class CreditCardRepository : BaseSqliteRepository<CreditCardInfo>, ICreditCardRepository
    {
        public CreditCardRepository() : base() { }
        public CreditCardRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Returns the first record from Find whose ContractId equals contractId, or null when none
        /// matches.
        /// </summary>
        public CreditCardInfo FindByContract(String contractId)
        {
            return Find().FirstOrDefault(e => e.ContractId == contractId);
        }
    }
}
