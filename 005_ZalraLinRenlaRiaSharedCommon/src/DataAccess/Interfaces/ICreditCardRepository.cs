/*
 * Credit card info repository with a lookup of one record by contract id.
 */
using ZalraLin.RenlaRia.Shared.Common.Models;

namespace ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces
{
    public interface ICreditCardRepository : IBaseRepository<CreditCardInfo>
    {
        CreditCardInfo FindByContract(string contractId);
    }
}
