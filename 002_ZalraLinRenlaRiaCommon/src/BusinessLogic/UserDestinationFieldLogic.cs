/*
 * Saves a batch of address fields. It sends them to the remote service in one update request,
 * stores each field locally only after that call returns, and hands back the formatted address
 * from the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    class UserDestinationFieldLogic : BaseLogic<UserDestinationField>
    { 
        private static readonly Lazy<UserDestinationFieldLogic> instance = new Lazy<UserDestinationFieldLogic>(() => { return new UserDestinationFieldLogic(); });
        public static UserDestinationFieldLogic Instance { get { return instance.Value; } }

        private UserDestinationFieldLogic() : base() { }

        public async Task<string> Save(IEnumerable<UserDestinationField> entities)
        {
            // This query runs lazily and the save loop below walks entities again, so the argument
            // must be a sequence that can be enumerated more than once.
            var dtoEntities = from e in entities select UserAddressFieldDto.Create(e.Key, e.Value, e.Label);
            var resultDto = await this.RemoteDataService.UpdateAddress(UpdateUserAddress.Request.Create(dtoEntities));
            // The fields are saved locally only after the remote update succeeds, so a remote
            // failure leaves the local fields unchanged.
            foreach (var item in entities)
            {
                this.Save(item);
            }
            return resultDto.FormattedAddress;
        }
    }
}
