/*
 * Singleton logic for per-SIM alerts. It wires the resolved remote service and a new
 * UserSimAlertRepository into the base. Its only own behaviour is a local-store lookup by phone
 * number.
 */
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System.Collections.Generic;
using System;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    public class UserSimAlertLogic : BaseLogic<UserSimAlert, IUserSimAlertRepository, IRenlaRiaServices>
    {
        private static readonly Lazy<UserSimAlertLogic> instance = new Lazy<UserSimAlertLogic>(() => new UserSimAlertLogic());

        public static UserSimAlertLogic Instance { get { return instance.Value; } }


        private UserSimAlertLogic()
            : this(InterfacesResolver.Resolve<IRenlaRiaServices>(),
                   new UserSimAlertRepository())
        { }

        protected UserSimAlertLogic(
            IRenlaRiaServices remoteService,
            IUserSimAlertRepository localService) : base(remoteService, localService)
        { }

        /// <summary>
        /// Queries the local repository only; nothing here contacts the remote service.
        /// </summary>
        public IEnumerable<UserSimAlert> GetByPhoneNumber(string phoneNumber)
        {
            return LocalDataService.FindByPhoneNumber(phoneNumber);
        }
    }
}
