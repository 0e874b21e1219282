/*
 * Stores LoginInfoNumber rows through the shared SQLite base; unlike AppCarouselItemRepository and
 * BalanceRepository, it is public.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    public class LoginInfoNumberRepository : BaseSqliteRepository<LoginInfoNumber>, ILoginInfoNumberRepository
    {
        public LoginInfoNumberRepository() { }
        public LoginInfoNumberRepository(string dbname) : base(dbname) { }
    }
}
