/*
 * Saves the user's destination address fields, first to the remote service and then to the local
 * repository, and returns the address text the server sends back. Construction mirrors the other
 * user logic classes: a remote service resolved from InterfacesResolver plus a new
 * UserDestinationFieldRepository.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Interfaces;
using ZalraLin.RenlaRia.Shared.Common.DataAccess.Sqlite;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using UpdateUserAddressRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UpdateUserAddress.Request;

namespace ZalraLin.RenlaRia.Shared.Common.BusinessLogic
{
    class UserDestinationFieldLogic : BaseLogic<UserDestinationField, IUserDestinationFieldRepository, IRenlaRiaServices>
    {
        #region Singleton

        private static readonly Lazy<UserDestinationFieldLogic> instance = new Lazy<UserDestinationFieldLogic>(() => { return new UserDestinationFieldLogic(); });

        public static UserDestinationFieldLogic Instance => instance.Value;

        private UserDestinationFieldLogic() : this(InterfacesResolver.Resolve<IRenlaRiaServices>(), new UserDestinationFieldRepository()) { }

        #endregion

        #region Constructors

        protected UserDestinationFieldLogic(IRenlaRiaServices remoteService, IUserDestinationFieldRepository localService)
            : base(remoteService, localService)
        {

        }

        #endregion

        public async Task<string> SaveAsync(System.Collections.Generic.IEnumerable<UserDestinationField> entities)
        {
            // Select is deferred, so the DTOs are built when the request reads them, and all
            // fields go to the server in a single request.
            var entitiesDto = entities.Select(e => UserAddressFieldDto.Create(e.Key, e.Value, e.Label));
            var responseDto = await RemoteDataService.UpdateAddress(UpdateUserAddressRequest.Create(entitiesDto));

            // This loop runs only after the server call returns, saving each field in order. The
            // boolean results are not checked, so a local save returning false does not change the
            // returned address.
            foreach (var entity in entities)
            {
                await base.SaveAsync(entity);
            }

            return responseDto.FormattedAddress;
        }
    }
}
