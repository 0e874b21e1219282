/*
 * Stores AppCarouselItem rows through the shared SQLite base, whose constructor opens the
 * connection and creates the table.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite
{
    class AppCarouselItemRepository : BaseSqliteRepository<AppCarouselItem>, IAppCarouselItemRepository
    {
        public AppCarouselItemRepository() { }
        public AppCarouselItemRepository(string dbname) : base(dbname) { }
    }
}
