using System;
using System.Linq;
using System.Collections.Generic;
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    /// <summary>
    /// Stored card data, with one row per card. The recharge collections are not columns. They are
    /// looked up by ContractId each time they are read.
    /// </summary>
    public class CreditCardInfo : ISqliteObj
    {
        #region Properties

        /// <summary>
        /// The id.
        /// </summary>
        [Column("Id"), PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        /// <summary>
        /// The contract id.
        /// </summary>
        [Column("ContractId")]
        public string ContractId { get; set; }

        /// <summary>
        /// The payment method unique code.
        /// </summary>
        [Column("Code")]
        public string Code { get; set; }

        /// <summary>
        /// The expiration date.
        /// </summary>
        [Column("Expiration")]
        public string Expiration { get; set; }

        /// <summary>
        /// The card's circuit.
        /// </summary>
        [Column("Circuit")]
        public string Circuit { get; set; }

        /// <summary>
        /// The card's holder name and surname.
        /// </summary>
        [Column("Accountholder")]
        public string Accountholder { get; set; }

        /// <summary>
        /// Indicates whether there's any bond to this credit card for fast recharges.
        /// </summary>
        [Ignore]
        public bool HasRechargeFastConfigs
        {
            get
            {
                // Each read runs a fresh lookup and counts every match, so it costs a full query.
                return this.RechargeFastConfigs.Count() > 0;
            }
        }

        /// <summary>
        /// Indicates whether there's any bond to this credit card for automatic recharges
        /// </summary>
        [Ignore]
        public bool HasRechargeAutomaticConfigs
        {
            get
            {
                return this.RechargeAutomaticConfigs.Count() > 0;
            }
        }

        /// <summary>
        /// Gets the fast rechargement configurations associated to this credit card.
        /// </summary>
        [Ignore]
        public IEnumerable<RechargeFastConfig> RechargeFastConfigs
        {
            // There is no caching, so every access queries RechargeFastConfigLogic again. Configs
            // are matched by ContractId alone, so cards that share a contract id see the same
            // configs.
            get
            {
                return RechargeFastConfigLogic.Instance.GetByContractId(ContractId);
            }
        }

        /// <summary>
        /// Gets the automatic rechargement configurations associated to this credit card.
        /// </summary>
        [Ignore]
        public IEnumerable<RechargeAutomaticConfig> RechargeAutomaticConfigs
        {
            get
            {
                return RechargeAutomaticConfigLogic.Instance.GetByContractId(ContractId);
            }
        }
        #endregion

        #region Static

        /// <summary>
        /// Returns a list of CreditCardInfo built from the given DTOs.
        /// </summary>
        public static IEnumerable<CreditCardInfo> Create(IEnumerable<CreditCardDto> list)
        {
            // A null list yields an empty list instead of throwing. The result is built eagerly,
            // so later enumerations do not re-run Create.
            var config = new List<CreditCardInfo>();

            if (list != null)
            {
                foreach (var entity in list)
                {
                    config.Add(CreditCardInfo.Create(entity));
                }
            }

            return config;
        }

        /// <summary>
        /// Create a card info entity from the given DTO
        /// </summary>
        public static CreditCardInfo Create(CreditCardDto entity)
        {
            // A null entity throws here, because its members are read directly.
            return CreditCardInfo.Create(entity.ContractId, entity.Code, entity.Expiration, entity.Circuit, entity.Accountholder);
        }
        
        /// <summary>
        /// Returns a CreditCardInfo built using the given data.
        /// </summary>
        public static CreditCardInfo Create(string contractId, string code, string expiration, string circuit, string accountHolder)
        {
            // Id is left at 0. It is an autoincrement primary key, so it is not set from the DTO.
            return new CreditCardInfo
            {
                ContractId = contractId,
                Code = code,
                Expiration = expiration,
                Circuit = circuit,
                Accountholder = accountHolder
            };
        }
        #endregion
    }
}
