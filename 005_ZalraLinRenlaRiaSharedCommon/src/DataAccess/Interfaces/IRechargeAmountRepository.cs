/*
 * Recharge amount repository that can list and delete the amounts for one RechargeType value.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface IRechargeAmountRepository : IBaseRepository<RechargeAmount>
    {
        IEnumerable<RechargeAmount> FindBy(RechargeType rechargeType);
        bool DeleteBy(RechargeType rechargeType);
    }
}
