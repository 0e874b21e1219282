/*
 * Connects user contacts to both the remote service and a local repository. The singleton wires in
 * the service resolved from InterfacesResolver and a new UserContactRepository. The protected
 * constructor accepts both, so a derived class can supply its own. Saving goes to the server first
 * and only then to local storage.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using UpdateUserContactsRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UpdateUserContacts.Request;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    class UserContactLogic : BaseLogic<UserContact, IUserContactRepository, IRenlaRiaServices>
    {
        #region Singleton

        private static readonly Lazy<UserContactLogic> instance = new Lazy<UserContactLogic>(() => { return new UserContactLogic(); });

        public static UserContactLogic Instance => instance.Value;

        private UserContactLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new UserContactRepository()) { }

        #endregion

        #region Constructors

        protected UserContactLogic(IRenlaRiaServices remoteService, IUserContactRepository localService)
            : base(remoteService, localService)
        {

        }

        #endregion
        public override async Task<bool> SaveAsync(UserContact entity)
        {
            // The contact is sent to the server first, wrapped as a single DTO of key, value and
            // label. If that call throws, the local base save below never runs and the exception
            // reaches the caller.
            await RemoteDataService.UpdateContacts(UpdateUserContactsRequest.Create(UserContactDto.Create(entity.Key, entity.Value, entity.Label)));

            return await base.SaveAsync(entity);
        }
    }
}
