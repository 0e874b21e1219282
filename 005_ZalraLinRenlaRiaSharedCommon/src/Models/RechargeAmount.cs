/*
 * SQLite row for one recharge option. It flattens a DTO's value and its label's amount, currency
 * and occurrence into text columns. Every row built in one batch shares the same recharge type and
 * threshold.
 */
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using System.Collections.Generic;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table(nameof(RechargeAmount))]
    public class RechargeAmount : ISqliteObj
    {
        [PrimaryKey, AutoIncrement, Column(nameof(Id))]
        public int Id { get; set; }
        [Column(nameof(Value))]
        public string Value { get; set; }
        [Column(nameof(AmountValue))]
        public string AmountValue { get; set; }
        [Column(nameof(AmountCurrency))]
        public string AmountCurrency { get; set; }
        [Column(nameof(AmountOccurrence))]
        public string AmountOccurrence { get; set; }
        [Column(nameof(RechargeType))]
        public RechargeType RechargeType { get; set; }
        [Column(nameof(Threshold))]
        public string Threshold { get; set; }

        /// <summary>
        /// The lastThreshold argument is stored as Threshold. Id stays 0 until the row is inserted.
        /// </summary>
        public static RechargeAmount Create(string value, string amountValue, string amountCurrency, string amountOccurrence, RechargeType rechargeType, string lastThreshold)
        {
            return new RechargeAmount
            {
                Value = value,
                AmountValue = amountValue,
                AmountCurrency = amountCurrency,
                AmountOccurrence = amountOccurrence,
                RechargeType = rechargeType,
                Threshold = lastThreshold
            };
        }

        /// <summary>
        /// Iterator method: nothing runs, and a null dtos does not fail, until enumeration begins.
        /// Each enumeration creates fresh objects, so enumerating twice before saving yields two
        /// distinct sets of rows.
        /// </summary>
        public static IEnumerable<RechargeAmount> Create(IEnumerable<RechargeAmountDto> dtos, RechargeType rechargeType, string lastThreshold)
        {
            foreach (var rechargeAmount in dtos)
                yield return Create(rechargeAmount.Value, rechargeAmount.Label.Value, rechargeAmount.Label.Currency, rechargeAmount.Label.Occurrence, rechargeType, lastThreshold);
        }
    }
}
