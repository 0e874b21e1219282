/*
 * Keeps the singleton, in-memory set of automatic recharge configurations in step with a remote
 * service. Deletes and updates are sent to the server first and applied locally through the base
 * class's Remove and Save only if that call does not throw. SyncLocalDataAndUpdate replaces the
 * whole local set with the server's list. A public credit card list is searched by contract id,
 * and user SIMs with no configuration are found by phone number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class RechargeAutomaticConfigLogic : BaseLogic<RechargeAutomaticConfig>
    {
        public static RechargeAutomaticConfigLogic Instance { get => instance.Value; }
        private RechargeAutomaticConfigLogic() { }
        /// <summary>
        /// Lazy builds the single instance on the first read of Instance.
        /// </summary>
        private static readonly Lazy<RechargeAutomaticConfigLogic> instance = new Lazy<RechargeAutomaticConfigLogic>(() => new RechargeAutomaticConfigLogic());
        public List<CreditCardDto> ListCreditCards = new List<CreditCardDto>();

        public IEnumerable<RechargeAutomaticConfig> GetByContractId(string contractId) => objList?.Where(x => x.ContractId.Equals(contractId));

        public async Task<bool> SyncLocalDataAndUpdate()
        {
            try
            {
                var dtoResponse = await RemoteDataService.GetRechargesAutomaticAvailable();
                var newData = RechargeAutomaticConfig.Create(dtoResponse.List);
                // Clearing happens only after the fetch and Create succeed, so a failure leaves
                // the old data in place and the method returns false.
                RemoveAll();
                Add(newData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public RechargeAutomaticConfig GetByPhoneNumber(string phoneNumber) => objList?.FirstOrDefault(x => x.PhoneNumber.Equals(phoneNumber));

        public async Task RemoveAndUpdate(RechargeAutomaticConfig entity)
        {
            try
            {
                DeleteAutomaticRecharge.Request model = DeleteAutomaticRecharge.Request.Create(entity.PhoneNumber, entity.ContractId);
                await RemoteDataService.DeleteAutomaticRecharge(model);
                // Skipped when the remote delete throws, so the local entry stays and the error
                // goes to ProcessServerExpection.
                Remove(entity);
            }
            catch(Exception e)
            {
                Exceptions.ExceptionProvider.Instance.ProcessServerExpection(e);
            }
        }

        public async Task SaveAndUpdate(RechargeAutomaticConfig entity)
        {
            try
            {
                var querystring = UpdateAutomaticRecharge.QueryStringRequest.Create(entity.PhoneNumber);
                // The euro sign is stripped from Threshold before sending, so "5€" becomes "5".
                var body = UpdateAutomaticRecharge.BodyRequest.Create(entity.PhoneNumber, entity.ContractId, entity.AmountValue, entity.Threshold.Replace("€", ""));
                await RemoteDataService.UpdateAutomaticRecharge(querystring, body);
                Save(entity);
            }
            catch(Exception e)
            {
                Exceptions.ExceptionProvider.Instance.ProcessServerExpection(e);
            }
        }

        public CreditCardDto CreditCardDto(string contractId)
        {
            if (string.IsNullOrEmpty(contractId)) return null;
            // Gives the first card whose ContractId matches, or null when none matches.
            return ListCreditCards?.Find(e => e.ContractId == contractId);
        }

        public IEnumerable<UserSim> GetUserSimsWitoutAutomaticRecharge()
        {
            var rechargeAutomaticConfigs = RechargeAutomaticConfigLogic.Instance.Get();
            var automaticNumber = rechargeAutomaticConfigs.Select(el => el.PhoneNumber);
            // automaticNumber is a deferred query, so it is evaluated again for each SIM tested by
            // Contains.
            var usersSims = UserSimLogic.Instance.Get().Where(sim => !automaticNumber.Contains(sim.PhoneNumber));
            return usersSims;
        }
    }
}
