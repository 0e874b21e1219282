/*
 * Builds automatic recharge configurations from service response elements. The SIM and the credit
 * card are not stored: they are looked up on each read by phone number and by ContractId. Creating
 * a config also records the element's card in
 * RechargeAutomaticConfigLogic.Instance.ListCreditCards.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.GetAutomaticRechargeAvailable;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class RechargeAutomaticConfig : BaseModel, IBaseRecharge
    {
        public string AmountValue { get; set; }
        public string AmountLabelValue { get; set; }
        public string AmountLabelCurrency { get; set; }
        /// <summary>
        /// Plain concatenation without a separator: "10" and "EUR" give "10EUR".
        /// </summary>
        public string Amount => AmountValue + AmountLabelCurrency;
        public string PhoneNumber {get; set;}
        public string ContractId { get; set; }
        public UserSim Sim => UserSimLogic.Instance.GetByPhoneNumber(PhoneNumber);
        public CreditCardInfo CreditCard => CreditCardLogic.Instance.GetByContract(ContractId);
        public string Threshold { get; set; }

        /// <summary>
        /// Each call adds el.CreditCard to the shared list, and nothing here checks for duplicates.
        /// The Key is the given position as text.
        /// </summary>
        public static RechargeAutomaticConfig Create(ResponseElement el,int ElementKey) {
            ZalraLin.RenlaRia.Common.BusinessLogic.RechargeAutomaticConfigLogic.Instance.ListCreditCards.Add(el.CreditCard);
            return new RechargeAutomaticConfig
            {
                Key = ElementKey.ToString(),
                ContractId = el.CreditCard.ContractId,
                PhoneNumber = el.PhoneNumber,
                AmountValue = el.RechargeAmount.Value,
                AmountLabelValue = el.RechargeAmount.Label.Value,
                AmountLabelCurrency = el.RechargeAmount.Label.Currency,
                Threshold = el.Threshold
            };
        }

        /// <summary>
        /// Select is lazy. Keys follow the position, so the third element gets "2". The card-adding
        /// side effect happens only on enumeration and repeats on each enumeration.
        /// </summary>
        public static IEnumerable<RechargeAutomaticConfig> Create(IEnumerable<ResponseElement> el) =>
            el.Select((ResponseElement e, int i) => {
                return Create(e, i);
            });
    }
}
