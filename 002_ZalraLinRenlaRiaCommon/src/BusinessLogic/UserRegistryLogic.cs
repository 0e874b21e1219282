/*
 * Gives access to the stored user registry through the inherited base logic, as one lazily created
 * shared instance; UserInfoLogic reads and replaces it.
 */
using ZalraLin.RenlaRia.Common.Models;
using System;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    class UserRegistryLogic : BaseLogic<UserRegistry>
    {
        private static readonly Lazy<UserRegistryLogic> instance = new Lazy<UserRegistryLogic>(() => { return new UserRegistryLogic(); });
        public static UserRegistryLogic Instance { get { return instance.Value; } }

        private UserRegistryLogic() : base() { }
    }
}
