/*
 * Maps credit card DTOs to models holding the contract, code, expiration, circuit, holder and
 * PayPal flag. The recharge configurations are not stored here. They are fetched by ContractId
 * from the recharge logic singletons on every read, and the Has... flags count those results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class CreditCardInfo : BaseModel
    {
        public string ContractId { get; set; }
        public string Code { get; set; }
        public string Expiration { get; set; }
        public string Circuit { get; set; }
        public string Accountholder { get; set; }
        public bool IsPayPal { get; set; }

        /// <summary>
        /// Each read runs a new lookup through RechargeAutomaticConfigs and counts the whole
        /// result.
        /// </summary>
        public bool HasRechargeAutomaticConfigs => RechargeAutomaticConfigs.Count() > 0;
        /// <summary>
        /// Computed on every access and never cached, so it reflects the logic's current data.
        /// </summary>
        public IEnumerable<RechargeAutomaticConfig> RechargeAutomaticConfigs => RechargeAutomaticConfigLogic.Instance.GetByContractId(ContractId);
        public bool HasRechargeFastConfigs => RechargeFastConfigs.Count() > 0;
        public IEnumerable<RechargeFastConfig> RechargeFastConfigs => RechargeFastConfigLogic.Instance.GetByContractId(ContractId);

        public static IEnumerable<CreditCardInfo> Create(IEnumerable<CreditCardDto> list)
        {
            // A null list yields an empty list rather than null.
            var output = new List<CreditCardInfo>();
            if (list != null)
                foreach (var entity in list)
                    output.Add(Create(entity));

            return output;
        }

        /// <summary>
        /// A null entity throws here, because its members are read directly.
        /// </summary>
        public static CreditCardInfo Create(CreditCardDto entity) =>
            Create(entity.ContractId, entity.Code, entity.Expiration, entity.Circuit, entity.Accountholder, entity.IsPayPal);

        /// <summary>
        /// Key is not set, so it keeps the base default.
        /// </summary>
        public static CreditCardInfo Create(string contractId, string code, string expiration, string circuit, string accountHolder, bool isPayPal) =>
            new CreditCardInfo
            {
                ContractId = contractId,
                Code = code,
                Expiration = expiration,
                Circuit = circuit,
                Accountholder = accountHolder,
                IsPayPal = isPayPal
            };

    }
}
