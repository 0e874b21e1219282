using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.GetFastRechargeAvailable;
using ZalraLin.RenlaRia.Common.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Common.Models
{
    /// <summary>
    /// Defines a base object for a recharge's configuration (automatic or basic)
    /// </summary>
    public class RechargeFastConfig : IBaseRecharge
    {
        #region Properties
        public int Id { get; set; }
        public string PhoneNumber { get; set; }

        public string ContractId { get; set; }

        /// <summary>
        /// Returns the sim associated to this entity, if exists
        /// </summary>
        public UserSim Sim
        {
            // Every read performs a new lookup by PhoneNumber. Changing PhoneNumber changes which
            // sim is returned.
            get { return UserSimLogic.Instance.GetByPhoneNumber(PhoneNumber); }
        }

        /// <summary>
        /// Returns the credit card associated to this entity, if exists
        /// </summary>
        public CreditCardInfo CreditCard
        {
            // Every read performs a new lookup by ContractId, so the card reflects the current
            // stored state.
            get { return CreditCardLogic.Instance.GetByContract(ContractId); }
        }

        #endregion

        #region Static

        public static RechargeFastConfig Create(string phoneNumber, string contractId)
        {
            return new RechargeFastConfig
            {
                ContractId = contractId,
                PhoneNumber = phoneNumber
            };
        }
        /// <summary>
        /// A null CreditCard on the element throws here.
        /// </summary>
        public static RechargeFastConfig Create(ResponseElement el)
        {
            return RechargeFastConfig.Create(el.PhoneNumber, el.CreditCard.ContractId);
        }

        /// <summary>
        /// This is deferred, so each enumeration rebuilds new instances. A null sequence throws.
        /// </summary>
        public static IEnumerable<RechargeFastConfig> Create(IEnumerable<ResponseElement> el)
        {
            return el.Select(e => RechargeFastConfig.Create(e));
        }

        #endregion
    }
}
