/*
 * Stores RechargeAmount records in SQLite, reads them by recharge type and removes every row of
 * one type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Linq.Expressions;
using SQLite.Net;
using SQLite.Net.Async;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class RechargeAmountRepository : BaseSqliteRepository<RechargeAmount>, IRechargeAmountRepository
    {
        public RechargeAmountRepository() : base() { }
        public RechargeAmountRepository(String dbname) : base(dbname) { }

        /// <summary>
        /// Yields the records from Find whose RechargeType matches; the sequence is empty when none
        /// match.
        /// </summary>
        public IEnumerable<RechargeAmount> FindBy(RechargeType rechargeType)
        {
            return Find().Where(e => e.RechargeType == rechargeType);
        }

        /// <summary>
        /// Removes one type's rows by keeping the rows of all other types, clearing the table with
        /// DeleteAll and putting the kept rows back with InsertAll. For example, rows typed A, A, B
        /// with A given leave only the B row. It returns true whenever it finishes.
        /// </summary>
        public bool DeleteBy(RechargeType rechargeType)
        {
            var l = Find().Where(e => e.RechargeType != rechargeType);

            DeleteAll();

            InsertAll(l);

            return true;
        }
    }
}
