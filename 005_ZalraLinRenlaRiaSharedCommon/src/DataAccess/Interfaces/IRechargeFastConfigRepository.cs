/*
 * Fast recharge config repository with single lookups by id or phone number and a list lookup by
 * contract id.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IRechargeFastConfigRepository : IBaseRepository<RechargeFastConfig>
    {
        RechargeFastConfig FindById(int id);
        IEnumerable<RechargeFastConfig> FindByContractId(string contractId);
        RechargeFastConfig FindByPhoneNumber(string phoneNumber);
    }
}
