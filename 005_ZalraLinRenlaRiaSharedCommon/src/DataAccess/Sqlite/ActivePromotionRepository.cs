/*
 * Gives ActivePromotion records a SQLite repository that adds nothing of its own to
 * BaseSqliteRepository; the two constructors pass either no database name or the given one to the
 * base.
 */
using System;

using System.Linq.Expressions;
using SQLite.Net;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    internal class ActivePromotionRepository : BaseSqliteRepository<ActivePromotion>, IActivePromotionRepository
    {
        public ActivePromotionRepository() : base() { }
        public ActivePromotionRepository(String dbname) : base(dbname) { }
    }
}
