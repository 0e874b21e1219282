/*
 * Keeps the in-memory list of credit cards in step with the remote service. Cards are loaded by
 * fetching the remote list and replacing every local entry. They are removed by a remote delete
 * followed by a local removal, so the local list changes only after the server call returns.
 * Errors in both async paths are passed to ExceptionProvider and reach callers as false.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Utils;
using DeleteCreditCardRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.DeleteCreditCard.Request;
using GetCreditCardsResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.GetCreditCards.Response;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class CreditCardLogic : BaseLogic<CreditCardInfo>
    {
        #region Singleton
        /// <summary>
        /// Lazy&lt;T&gt; builds the single instance on first access to Instance, and its default
        /// mode lets only one thread run the factory.
        /// </summary>
        private static readonly Lazy<CreditCardLogic> instance = new Lazy<CreditCardLogic>(() => { return new CreditCardLogic(); });
        public static CreditCardLogic Instance => instance.Value;
        #endregion

        #region Constructors

        private CreditCardLogic() { }

        #endregion

        #region Methods

        public async Task<bool> RemoveAsync(CreditCardInfo entity)
        {
            try
            {
                // A card still tied to automatic recharge settings is refused. The exception is
                // caught below and reported like a server error, and the method returns false
                // without calling the server.
                if (entity.HasRechargeAutomaticConfigs)
                {
                    throw new InvalidOperationException("Cannot delete a credit card with associated services.");
                }

                await RemoteDataService.DeleteCreditCard(DeleteCreditCardRequest.Create(entity.ContractId));
                objList.Remove(entity);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                return false;
            }
        }

        public async Task<bool> SyncLocalData()
        {
            try
            {
                SyncLocalData(await base.RemoteDataService.GetCreditCards());
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);

                return false;
            }
        }

        public void SyncLocalData(GetCreditCardsResponse dto)
        {
            // Create the entities
            var creditCardInfos = CreditCardInfo.Create(dto.List);

            // Update the local storage
            RemoveAll();
            Add(creditCardInfos);
        }

        public CreditCardInfo GetByContract(string contractId)
        {
            return objList.FirstOrDefault(x => x.ContractId == contractId);
        }
        #endregion
    }
}
