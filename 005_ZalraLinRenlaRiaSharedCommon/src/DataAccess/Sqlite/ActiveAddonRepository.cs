/*
 * SQLite-backed repository for ActiveAddon that fulfils IActiveAddonRepository entirely through
 * BaseSqliteRepository. It has two constructors: one parameterless and one forwarding a database
 * name.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
	internal class ActiveAddonRepository : BaseSqliteRepository<ActiveAddon>, IActiveAddonRepository
	{
		public ActiveAddonRepository() : base() {}

		public ActiveAddonRepository(string dbname) : base(dbname) {}
	}
}
