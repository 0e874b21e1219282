/*
 * Holds the user's stored destination records as one lazily created shared instance; UserInfoLogic
 * reads the first record and replaces all of them on sync.
 */
using System;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    class UserDestinationLogic : BaseLogic<UserDestination>
    { 
        private static readonly Lazy<UserDestinationLogic> instance = new Lazy<UserDestinationLogic>(() => { return new UserDestinationLogic(); });
        public static UserDestinationLogic Instance { get { return instance.Value; } }

        private UserDestinationLogic() : base() { }
    }
}
