/*
 * User SIM repository with lookups for the default SIM or for a SIM by its phone number.
 */
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IUserSimRepository : IBaseRepository<UserSim>
    {
        UserSim FindDefault();
        UserSim FindByPhoneNumber(string phoneNumber);
    }
}
