/*
 * SQLite repository for TariffPlan that inherits all behaviour from BaseSqliteRepository. One
 * constructor forwards a database name.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
	internal class TariffPlanRepository : BaseSqliteRepository<TariffPlan>, ITariffPlanRepository
	{
		public TariffPlanRepository() : base() {}

		public TariffPlanRepository(string dbname) : base(dbname) {}
	}
}
