/*
 * Repository for cached assets, adding lookup and removal by a reference string.
 */
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IAssetsCacheRepository : IBaseRepository<AssetsCache>
    {
        AssetsCache FindByReference(string reference);
        bool RemoveByReference(string reference);
    }
}
