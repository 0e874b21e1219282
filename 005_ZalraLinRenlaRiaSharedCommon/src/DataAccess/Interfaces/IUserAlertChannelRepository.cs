/*
 * User alert channel repository that returns every channel stored for a given AlertType value.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IUserAlertChannelRepository : IBaseRepository<UserAlertChannel>
    {
        IEnumerable<UserAlertChannel> FindByAlertType(AlertType alertType);
    }
}
