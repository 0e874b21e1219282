using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using DeleteFastRechargeRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.DeleteFastRecharge.Request;
using GetFastRechargeAvailableResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.GetFastRechargeAvailable.Response;
using UpdateFastRechargeQueryStringRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.UpdateFastRecharge.QueryStringRequest;
using UpdateFastRechargeBodyRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.UpdateFastRecharge.BodyRequest;
using GetUserSimListResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.GetUserSimList.Response;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    /// <summary>
    /// Implements a layer to support business logic in the proper use of <seealso cref="RechargeFastConfig"/> entity.
    /// </summary>
    /// <seealso cref="BaseLogic{RechargeFastConfig, IRechargeFastConfigRepository, IRenlaRiaServices}" />
    public class RechargeFastConfigLogic:BaseLogic<RechargeFastConfig, IRechargeFastConfigRepository, IRenlaRiaServices>
    {
        #region Singleton
        private static readonly Lazy<RechargeFastConfigLogic> instance = new Lazy<RechargeFastConfigLogic>(() => { return new RechargeFastConfigLogic(); });
        public static RechargeFastConfigLogic Instance => instance.Value;
        #endregion

        #region Constructors

        private RechargeFastConfigLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new RechargeFastConfigRepository()) { } 
        protected RechargeFastConfigLogic(IRenlaRiaServices remoteService, IRechargeFastConfigRepository localService)
            : base(remoteService, localService) { }

        #endregion

        #region Methods

        public RechargeFastConfig GetById(int id)
        {
            return LocalDataService.FindById(id);
        }

        public override async Task<bool> RemoveAsync(RechargeFastConfig entity)
        {
            try
            {

                var request = DeleteFastRechargeRequest.Create(entity.PhoneNumber,entity.ContractId);

                await RemoteDataService.DeleteFastRecharge(request);

                return await base.RemoveAsync(entity);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);

                return false;
            }
        }

        public IEnumerable<RechargeFastConfig> GetByContractId(string contractId)
        {
            return LocalDataService.FindByContractId(contractId);
        }

        public async Task<bool> ChekUserNumbers(string telephoneNumber)
        {
            try
            {
                var dtoSimList = await base.RemoteDataService.GetSimList();
                return CheckUserNumbers(dtoSimList, telephoneNumber);
            }
            catch (Exception ex)
            {
                return false;
            }


        }

        private bool CheckUserNumbers(GetUserSimListResponse dto, string telephoneNumber)
        {
            foreach (var item in dto.List)
            {
                if (item.PhoneNumber.Equals(telephoneNumber))
                    return true;
            }
            return false;
        }


        public async Task<bool> SyncLocalData()
        {
            try
            {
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
            Add(rechargeFasts);
        }

        public override bool Save(RechargeFastConfig entity)
        {
            return SaveAsync(entity).Result;
        }

        public async override Task<bool> SaveAsync(RechargeFastConfig entity)
        {
           
            UpdateFastRechargeQueryStringRequest queryStringRequest = UpdateFastRechargeQueryStringRequest.Create(GetById(entity.Id).PhoneNumber);
            UpdateFastRechargeBodyRequest bodyRequest = UpdateFastRechargeBodyRequest.Create(entity.PhoneNumber, entity.ContractId);
            

            await RemoteDataService.UpdateFastRecharge(queryStringRequest, bodyRequest);
            return await base.SaveAsync(entity);
        }


        #endregion
    }
}
