using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Models;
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

        public IEnumerable<RechargeFastConfig> GetByContractId(string contractId)
        {
            return objList.Where(x => x.ContractId == contractId);
        }

        public void SyncLocalData(GetFastRechargeAvailableResponse dto)
        {
            // Create the entities
            var rechargeFasts = RechargeFastConfig.Create(dto.List);

            // Update the local storage
            RemoveAll();
            Add(rechargeFasts);
        }

        #endregion
    }
}
