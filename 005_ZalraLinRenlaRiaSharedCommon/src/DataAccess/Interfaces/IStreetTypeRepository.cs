/*
 * Street type repository that fetches one entry by its string key.
 */
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IStreetTypeRepository : IBaseRepository<StreetType>
    {
        StreetType FindSingle(string key);
    }
}
