/*
 * Repository of per-SIM alert channels, queried by a phone number and an AlertType together.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IUserSimAlertChannelRepository : IBaseRepository<UserSimAlertChannel>
    {
        IEnumerable<UserSimAlertChannel> FindBy(string phoneNumber, AlertType alertType);
    }
}
