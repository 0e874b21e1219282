/*
 * Keeps automatic recharge configurations in a local repository that mirrors the remote service.
 * Reads by contract, id or phone number query only the local store. SyncLocalData replaces the
 * whole local set with the remote list. Save and remove call the remote first and change the local
 * store only after that succeeds. The private constructor resolves the remote service and creates
 * a repository, while the protected one accepts both, so other dependencies can be supplied.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using UpdateAutomaticRecharge = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.UpdateAutomaticRecharge;
using DeleteAutomaticRecharge = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.DeleteAutomaticRecharge;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class RechargeAutomaticConfigLogic : BaseLogic<RechargeAutomaticConfig, IRechargeAutomaticConfigRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<RechargeAutomaticConfigLogic> instance = new Lazy<RechargeAutomaticConfigLogic>(() => new RechargeAutomaticConfigLogic());

        public static RechargeAutomaticConfigLogic Instance { get { return instance.Value; } }


        private RechargeAutomaticConfigLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new RechargeAutomaticConfigRepository())
        { }

        protected RechargeAutomaticConfigLogic(
            IRenlaRiaServices remoteService,
            IRechargeAutomaticConfigRepository localService) : base(remoteService, localService)
        { }

        public IEnumerable<RechargeAutomaticConfig> GetByContractId(string contractId)
        {
            return LocalDataService.FindByContractId(contractId);
        }

        /// <summary>
        /// Returns false on any exception. An exception inside the local replacement, after
        /// RemoveAll has run, is caught here too.
        /// </summary>
        public async Task<bool> SyncLocalData()
        {
            try
            {
                var response = await RemoteDataService.GetRechargesAutomaticAvailable();
                SyncLocalData(response);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// RemoveAll before Add makes this a full replacement: configurations missing from the
        /// response vanish locally, and an empty list leaves the store empty.
        /// </summary>
        public void SyncLocalData(GetAutomaticRechargeAvailable.Response dto)
        {
            var result = RechargeAutomaticConfig.Create(dto.List);
            RemoveAll();
            Add(result);
        }

        public RechargeAutomaticConfig GetById(int id)
        {
            return LocalDataService.FindById(id);
        }

        public RechargeAutomaticConfig GetByPhoneNumber(string phoneNumber)
        {
            return LocalDataService.FindByPhoneNumber(phoneNumber);
        }

        /// <summary>
        /// The remote delete is keyed by phone number and contract id. If it throws, the error goes
        /// to ExceptionProvider with true, false is returned and the local entry stays.
        /// </summary>
        public override async Task<bool> RemoveAsync(RechargeAutomaticConfig entity)
        {
            try
            {
                var q = DeleteAutomaticRecharge.Request.Create(entity.PhoneNumber, entity.ContractId);
                await RemoteDataService.DeleteAutomaticRecharge(q);
                return await base.RemoveAsync(entity);
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, true);
                return false;
            }
        }


        /// <summary>
        /// Blocks on SaveAsync, so remote failures come out wrapped in an AggregateException
        /// instead of as the original exception.
        /// </summary>
        public override bool Save(RechargeAutomaticConfig entity)
        {
            return SaveAsync(entity).Result;
        }

        /// <summary>
        /// No catch here, so a remote failure propagates and the local save in base.SaveAsync never
        /// runs.
        /// </summary>
        public override async Task<bool> SaveAsync(RechargeAutomaticConfig entity)
        {
            var q = UpdateAutomaticRecharge.QueryStringRequest.Create(entity.PhoneNumber);
            // The euro sign is stripped from Threshold before sending, so "5€" goes out as "5". A
            // null Threshold throws NullReferenceException before any remote call.
            var b = UpdateAutomaticRecharge.BodyRequest.Create(entity.PhoneNumber,
                                                               entity.ContractId,
                                                               entity.AmountValue,
                                                               entity.Threshold.Replace("€", ""));

            await RemoteDataService.UpdateAutomaticRecharge(q, b);
            return await base.SaveAsync(entity);
        }
    }
}
