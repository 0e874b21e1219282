/*
 * SQLite repository for AvailablePromotion that inherits all behaviour from BaseSqliteRepository.
 * One constructor forwards a given database name.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
	internal class AvailablePromotionRepository : BaseSqliteRepository<AvailablePromotion>, IAvailablePromotionRepository
	{
		public AvailablePromotionRepository() : base() {}

		public AvailablePromotionRepository(string dbname) : base(dbname) {}
	}
}
