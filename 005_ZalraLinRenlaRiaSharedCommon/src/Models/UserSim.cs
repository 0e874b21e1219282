/*
 * Represents one of the user's SIMs as a row of the UserSim table, keyed by phone number and built
 * from UserSimDto data. Alerts for the SIM are not held on the object; they are fetched from
 * UserSimAlertLogic by phone number on each access. Equality and hashing are both derived from
 * PhoneNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Shared.Common.Models.Interfaces;
using SQLite.Net.Attributes;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;

namespace ZalraLin.RenlaRia.Shared.Common.Models
{
    [Table("UserSim")]
    public class UserSim : ISqliteObj
    {
        [Column("PhoneNumber"), PrimaryKey]
        public string PhoneNumber { get; set; }

        [Column("NickName")]
        public string NickName { get; set; }

        [Column("IsDefault")]
        public bool IsDefault { get; set; }

        [Column("ActivationDate")]
        public string ActivationDate { get; set; }

        [Column("ExpirationDate")]
        public string ExpirationDate { get; set; }

        [Column("TariffPlanName")]
        public string TariffPlanName { get; set; }

        [Column("Puk")]
        public string Puk { get; set; }

        /// <summary>
        /// Queries UserSimAlertLogic on every read, so repeated reads repeat the lookup.
        /// </summary>
        public IEnumerable<UserSimAlert> Alerts
        {
            get
            {
                return UserSimAlertLogic.Instance.GetByPhoneNumber(PhoneNumber);
            }
        }

        [Ignore]
        public bool HasAlerts
        {
            get
            {
                // Counts every alert that Alerts returns and compares the count with zero.
                return Alerts.Count() > 0;
            }
        }

        /// <summary>
        /// Throws if PhoneNumber is null, which also makes Equals throw for such instances.
        /// </summary>
        public override int GetHashCode()
        {
            return PhoneNumber.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as UserSim;
            if (other == null)
                return false;
            
            // Two sims count as equal when their PhoneNumber hash codes match.
            return GetHashCode() == other.GetHashCode();
        }

        public static IEnumerable<UserSim> Create(IEnumerable<UserSimDto> simList)
        {
            var sims = new List<UserSim>();
            // A null list gives an empty list. Unlike the lazy Select mappers, this list is filled
            // eagerly.
            if(simList != null)
                foreach (var s in simList)
                {
                    sims.Add(Create(s));
                }

            return sims;
        }

        public static UserSim Create(UserSimDto sim)
        {
            // sim.TariffPlan must be non-null, since only its Name is kept.
            return Create(sim.PhoneNumber, sim.Nickname, sim.IsDefault, sim.ActivationDate, sim.ExpirationDate, sim.TariffPlan.Name, sim.Puk);
        }

        public static UserSim Create(string phoneNumber, string nickName, bool isDefault, string activationDate, string expDate, string tariffPlanName, string puk)
        {
            return new UserSim
            {
                PhoneNumber = phoneNumber,
                IsDefault = isDefault,
                NickName = nickName,
                ActivationDate = activationDate,
                ExpirationDate = expDate,
                TariffPlanName = tariffPlanName,
                Puk = puk,
            };
        }
    }
}
