using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.GetFastRechargeAvailable;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using System.Collections.Generic;
using System.Linq;
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    /// <summary>
    /// Defines a base object for a recharge's configuration (automatic or basic)
    /// </summary>
    [Table("TopUpFastConfig")]
    public class RechargeFastConfig : ISqliteObj, IBaseRecharge
    {
        #region Properties
        [Column("Id"), AutoIncrement, PrimaryKey]
        public int Id { get; set; }
        [Column("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [Column("ContractId")]
        public string ContractId { get; set; }

        /// <summary>
        /// Returns the sim associated to this entity, if exists
        /// </summary>
        [Ignore]
        public UserSim Sim
        {
            get { return UserSimLogic.Instance.GetByPhoneNumber(PhoneNumber); }
        }

        /// <summary>
        /// Returns the credit card associated to this entity, if exists
        /// </summary>
        [Ignore]
        public CreditCardInfo CreditCard
        {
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
        public static RechargeFastConfig Create(ResponseElement el)
        {
            return RechargeFastConfig.Create(el.PhoneNumber, el.CreditCard.ContractId);
        }

        public static IEnumerable<RechargeFastConfig> Create(IEnumerable<ResponseElement> el)
        {
            return el.Select(e => RechargeFastConfig.Create(e));
        }

        #endregion
    }
}
