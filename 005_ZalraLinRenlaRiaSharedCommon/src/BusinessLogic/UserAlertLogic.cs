/*
 * Singleton logic for UserAlert entities that adds nothing to the base behaviour. Its only job is
 * wiring the resolved remote service and a new UserAlertRepository into the base.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserAlertLogic : BaseLogic<UserAlert, IUserAlertRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<UserAlertLogic> instance = new Lazy<UserAlertLogic>(() => new UserAlertLogic());

        public static UserAlertLogic Instance { get { return instance.Value; } }


        private UserAlertLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new UserAlertRepository())
        { }

        /// <summary>
        /// The private constructor chains here, and subclasses can pass their own remote service
        /// and repository.
        /// </summary>
        protected UserAlertLogic(
            IRenlaRiaServices remoteService,
            IUserAlertRepository localService) : base(remoteService, localService)
        { }
    }
}
