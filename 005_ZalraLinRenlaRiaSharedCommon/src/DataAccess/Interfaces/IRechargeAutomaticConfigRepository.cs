/*
 * Automatic recharge config repository with single lookups by integer id or phone number, and a
 * list of every config under one contract id.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IRechargeAutomaticConfigRepository : IBaseRepository<RechargeAutomaticConfig>
    {
        RechargeAutomaticConfig FindById(int id);
        RechargeAutomaticConfig FindByPhoneNumber(string phoneNumber);
        IEnumerable<RechargeAutomaticConfig> FindByContractId(string contractId);
    }
}
