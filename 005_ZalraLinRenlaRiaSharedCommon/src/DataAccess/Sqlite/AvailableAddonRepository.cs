/*
 * SQLite repository for AvailableAddon that inherits all behaviour from BaseSqliteRepository. One
 * constructor forwards a database name.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
	internal class AvailableAddonRepository : BaseSqliteRepository<AvailableAddon>, IAvailableAddonRepository
	{
		public AvailableAddonRepository() : base() {}

		public AvailableAddonRepository(string dbname) : base(dbname) {}
	}
}
