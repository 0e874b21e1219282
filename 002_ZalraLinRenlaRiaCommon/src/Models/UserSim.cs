/*
 * Models one SIM of the user, identified by its phone number: Key, hashing and equality all come
 * from PhoneNumber. Alerts are not stored on the object but fetched from UserSimAlertLogic on
 * every access. The factory methods map service DTOs into instances.
 */
using System.Collections.Generic;
using System.Linq;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.BusinessLogic;

namespace ZalraLin.RenlaRia.Common.Models
{
    public class UserSim : BaseModel
    {
        public override string Key
        {
            get
            {
                // The key is always the phone number; a value written through the setter goes to
                // the base property and is never returned here.
                return PhoneNumber;
            }

            set
            {
                base.Key = value;
            }
        }

        public UserSim()
        {
        }

        public string PhoneNumber { get; set; }
        public string NickName { get; set; }
        public bool IsDefault { get; set; }
        public string ActivationDate { get; set; }
        public string ExpirationDate { get; set; }
        public string TariffPlanName { get; set; }
        public string Puk { get; set; }

        public IEnumerable<UserSimAlert> Alerts
        {
            get {
                return UserSimAlertLogic.Instance.GetByPhoneNumber(PhoneNumber);
            }
        }

        public bool HasAlerts {
            get {
                // Each read of HasAlerts queries the logic again and counts the whole sequence.
                return Alerts.Count() > 0;
            }
        }

        public override int GetHashCode()
        {
            // PhoneNumber has to be set; a null number makes this call throw.
            return PhoneNumber.GetHashCode();
        }


        public override bool Equals(object obj)
        {
            if(!(obj is UserSim))
                return false;

            // Two SIMs are equal when the hash codes of their phone numbers match.
            return this.GetHashCode() == (obj as UserSim).GetHashCode();
        }


        public static IEnumerable<UserSim> Create(IEnumerable<UserSimDto> simList)
        {
            List<UserSim> _retVal = new List<UserSim>();
            // A null input gives an empty list rather than null.
            if (simList != null)
            {
                foreach (var sim in simList)
                {
                    _retVal.Add(Create(sim));
                }
            }

            return _retVal;
        }

        public static UserSim Create(UserSimDto sim)
        {
            // TariffPlan has to be non-null, because its Name is read directly.
            return Create(sim.PhoneNumber, sim.Nickname, sim.IsDefault, sim.ActivationDate, sim.ExpirationDate, sim.TariffPlan.Name, sim.Puk);
        }

        public static UserSim Create(string phoneNumber, string nickName, bool isDefault, string activationDate, string expDate, string tariffPlanName , string puk)
        {
            return new UserSim
            {
                PhoneNumber = phoneNumber,
                IsDefault = isDefault,
                NickName = nickName,
                ActivationDate = activationDate,
                ExpirationDate = expDate,
                TariffPlanName = tariffPlanName,
                Puk = puk
            };
        }
    }
}
