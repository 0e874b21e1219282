/*
 * Provides the shared local-and-remote data operations for user destinations and adds no members
 * beyond construction. The singleton combines the remote service from InterfacesResolver with a
 * new UserDestinationRepository, and the protected constructor accepts both so a derived class can
 * supply its own.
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
    class UserDestinationLogic : BaseLogic<UserDestination, IUserDestinationRepository, IRenlaRiaServices>
    {
        #region Singleton

        private static readonly Lazy<UserDestinationLogic> instance = new Lazy<UserDestinationLogic>(() => { return new UserDestinationLogic(); });

        public static UserDestinationLogic Instance => instance.Value;

        private UserDestinationLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new UserDestinationRepository()) { }

        #endregion

        #region Constructors

        protected UserDestinationLogic(IRenlaRiaServices remoteService, IUserDestinationRepository localService)
            : base(remoteService, localService)
        {

        }

        #endregion
    }
}
