/*
 * Manages the local list of fast recharge configurations, mirroring it from the remote service.
 * Synchronising fetches the available fast recharges and swaps the whole local list for the new
 * entities. Removal deletes on the server, keyed by phone number and contract, before dropping the
 * entry locally. Lookups read only the in-memory list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Models;
using DeleteFastRechargeRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.DeleteFastRecharge.Request;
using GetFastRechargeAvailableResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.GetFastRechargeAvailable.Response;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    /// <summary>
    /// Implements a layer to support business logic in the proper use of <seealso cref="RechargeFastConfig"/> entity.
    /// </summary>
    /// <seealso cref="BaseLogic{RechargeFastConfig, IRechargeFastConfigRepository, IRenlaRiaServices}" />
    public class RechargeFastConfigLogic : BaseLogic<RechargeFastConfig>
    {
        #region Singleton
        private static readonly Lazy<RechargeFastConfigLogic> instance = new Lazy<RechargeFastConfigLogic>(() => { return new RechargeFastConfigLogic(); });
        public static RechargeFastConfigLogic Instance => instance.Value;
        #endregion

        #region Constructors

        private RechargeFastConfigLogic() { }

        #endregion

        #region Methods

        public RechargeFastConfig GetById(int id)
        {
            return objList.FirstOrDefault(x => x.Id == id);
        }

        public async Task<bool> RemoveAsync(RechargeFastConfig entity)
        {
            try
            {

                // If the server call throws, Remove is skipped, so the local list still holds the
                // entity and the method returns false.
                var request = DeleteFastRechargeRequest.Create(entity.PhoneNumber,entity.ContractId);

                await RemoteDataService.DeleteFastRecharge(request);

                Remove(entity);
                return true;
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);

                return false;
            }
        }

        public IEnumerable<RechargeFastConfig> GetByContractId(string contractId)
        {
            // This is a deferred query: it filters objList when enumerated, so it reflects the
            // list at that moment and yields an empty sequence when no configuration matches.
            return objList.Where(x => x.ContractId == contractId);
        }

        public async Task<bool> SyncLocalData()
        {
            try
            {
                // Any exception from the fetch or from the local replacement is turned into false.
                SyncLocalData(await base.RemoteDataService.GetRechargesFastAvailable());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        public void SyncLocalData(GetFastRechargeAvailableResponse dto)
        {
            // Create the entities
            var rechargeFasts = RechargeFastConfig.Create(dto.List);

            // Update the local storage
            RemoveAll();
            // RemoveAll runs first, so afterwards the list holds exactly the entities built from
            // dto, and an empty dto.List leaves it empty.
            Add(rechargeFasts);
        }

        #endregion
    }
}
