/*
 * Balance repository that adds listing and deleting every balance that belongs to one phone
 * number.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IBalanceRepository : IBaseRepository<Balance>
    {
        IEnumerable<Balance> FindByPhoneNumber(string phoneNumber);
        bool DeleteByPhoneNumber(string phoneNumber);
    }
}
