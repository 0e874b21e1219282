/*
 * Per-SIM alert repository that returns every alert stored for one phone number.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IUserSimAlertRepository : IBaseRepository<UserSimAlert>
    {
        IEnumerable<UserSimAlert> FindByPhoneNumber(string phoneNumber);
    }
}
