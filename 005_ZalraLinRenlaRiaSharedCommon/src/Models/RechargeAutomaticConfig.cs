/*
 * Maps one automatic recharge entry from a service response into a row of the TopUpAutomaticConfig
 * table. It adds amount fields and a threshold to the phone number and contract id inherited from
 * RechargeFastConfig.
 */
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.GetAutomaticRechargeAvailable;
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.ConfigureAutomaticRecharge;
namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    /// <summary>
    /// Defines an automatic recharge's configuration
    /// </summary>
    [Table("TopUpAutomaticConfig")]
    public class RechargeAutomaticConfig : RechargeFastConfig, ISqliteObj, IBaseRecharge
    {
        #region Properties
        [Column("AmountValue")]
        public string AmountValue { get; set; }

        [Column("AmountLabelValue")]
        public string AmountLabelValue { get; set; }

        [Column("AmountLabelCurrency")]
        public string AmountLabelCurrency { get; set; }

        /// <summary>
        /// Returns the amount value followed by its currency
        /// </summary>
        [Ignore]
        public string Amount
        {
            // Concatenates with no separator, so a value of 10 and a currency of EUR give 10EUR.
            // AmountLabelValue plays no part here, and a null part adds an empty string.
            get { return AmountValue + AmountLabelCurrency; }
        }

        [Column("Threshold")]
        public string Threshold { get; set; }
        #endregion

        #region Static
        /// <summary>
        /// Reads el.CreditCard, el.TopUpAmount and its Label without null checks, so each must be
        /// present.
        /// </summary>
        public static RechargeAutomaticConfig Create(ResponseElement el)
        {
            return new RechargeAutomaticConfig
            {
                ContractId = el.CreditCard.ContractId,
                PhoneNumber = el.PhoneNumber,
                AmountValue = el.TopUpAmount.Value,
                AmountLabelValue = el.TopUpAmount.Label.Value,
                AmountLabelCurrency = el.TopUpAmount.Label.Currency,
                Threshold = el.Threshold
            };
        }

        public static IEnumerable<RechargeAutomaticConfig> Create(IEnumerable<ResponseElement> el)
        {
            // Select is lazy: entries are rebuilt each time the result is enumerated, and a null
            // list throws.
            return el.Select(e => Create(e));
        }
        #endregion
    }
}
