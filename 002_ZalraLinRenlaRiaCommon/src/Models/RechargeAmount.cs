/*
 * Holds one recharge amount option. It flattens a DTO's value and label parts and adds the
 * recharge type and threshold shared by the whole list.
 */
using System.Collections.Generic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class RechargeAmount : BaseModel
    {
        public string Value { get; set; }
        public string AmountValue { get; set; }
        public string AmountCurrency { get; set; }
        public string AmountOccurrence { get; set; }
        public RechargeTypeEnum RechargeType { get; set; }
        public string Threshold { get; set; }

        /// <summary>
        /// The parameter lastThreshold is stored as Threshold unchanged.
        /// </summary>
        public static RechargeAmount Create(string value, string amountValue, string amountCurrency, string amountOccurrence, RechargeTypeEnum rechargeType, string lastThreshold) =>
            new RechargeAmount
            {
                Value = value,
                AmountValue = amountValue,
                AmountCurrency = amountCurrency,
                AmountOccurrence = amountOccurrence,
                RechargeType = rechargeType,
                Threshold = lastThreshold
            };

        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated. A null dtos, or an item
        /// with a null Label, throws at that point. Each item gets the same rechargeType and
        /// lastThreshold.
        /// </summary>
        public static IEnumerable<RechargeAmount> Create(IEnumerable<RechargeAmountDto> dtos, RechargeTypeEnum rechargeType, string lastThreshold)
        {
            foreach (var dto in dtos)
                yield return Create(dto.Value, dto.Label.Value, dto.Label.Currency, dto.Label.Occurrence, rechargeType, lastThreshold);
        }
    }
}
