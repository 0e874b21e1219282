using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using DeleteCreditCardRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.DeleteCreditCard.Request;
using GetCreditCardsResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.GetCreditCards.Response;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class CreditCardLogic : BaseLogic<CreditCardInfo, ICreditCardRepository, IRenlaRiaServices>
    {
        #region Singleton
        private static readonly Lazy<CreditCardLogic> instance = new Lazy<CreditCardLogic>(() => { return new CreditCardLogic(); });
        public static CreditCardLogic Instance => instance.Value;
        #endregion

        #region Constructors

        private CreditCardLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new CreditCardRepository()) { }
        protected CreditCardLogic(IRenlaRiaServices remoteService, ICreditCardRepository localService)
            : base(remoteService, localService) { }

        #endregion

        #region Methods

        public override async Task<bool> RemoveAsync(CreditCardInfo entity)
        {
            try
            {
                if (entity.HasRechargeFastConfigs || entity.HasRechargeAutomaticConfigs)
                {
                    throw new InvalidOperationException("Cannot delete a credit card with associated services.");
                }

                await RemoteDataService.DeleteCreditCard(DeleteCreditCardRequest.Create(entity.ContractId));
                await LocalDataService.DeleteAsync(entity);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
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
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);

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
            return LocalDataService.FindByContract(contractId);
        }
        #endregion
    }
}
