/*
 * Keeps the cached alert records and finds the ones for a given phone number.
 */
using ZalraLin.RenlaRia.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    public class UserSimAlertLogic : BaseLogic<UserSimAlert>
    {
        private static readonly Lazy<UserSimAlertLogic> instance =
            new Lazy<UserSimAlertLogic>(() => { return new UserSimAlertLogic(); });
        public static UserSimAlertLogic Instance { get { return instance.Value; } }

        private UserSimAlertLogic()
        {

        }

        public IEnumerable<UserSimAlert> GetByPhoneNumber(string phoneNumber)
        {
            // Null means the list was never loaded, while an empty result means there is no alert
            // for that number. The query is deferred.
            if (objList == null) { return null; }
            return objList.Where(x => x.PhoneNumber.Equals(phoneNumber));
        }
    }
}
