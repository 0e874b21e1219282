/*
 * Provides the shared local-and-remote data operations for user registry entries and adds no
 * members beyond construction. The singleton combines the remote service from InterfacesResolver
 * with a new UserRegistryRepository, and the protected constructor accepts both so a derived class
 * can supply its own.
 */
using System;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    class UserRegistryLogic : BaseLogic<UserRegistry, IUserRegistryRepository, IRenlaRiaServices>
    {
        #region Singleton

        private static readonly Lazy<UserRegistryLogic> instance = new Lazy<UserRegistryLogic>(() => { return new UserRegistryLogic(); });

        public static UserRegistryLogic Instance => instance.Value;

        private UserRegistryLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new UserRegistryRepository()) { }

        #endregion

        #region Constructors

        protected UserRegistryLogic(IRenlaRiaServices remoteService, IUserRegistryRepository localService)
            : base(remoteService, localService)
        {

        }

        #endregion
    }
}
