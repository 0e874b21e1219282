/*
 * Holds the user's stored contacts as one lazily created shared instance, and sends a changed
 * contact to the remote service before saving it locally.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Models;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Shared;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.BusinessLogic
{
    class UserContactLogic : BaseLogic<UserContact>
    { 
        private static readonly Lazy<UserContactLogic> instance = new Lazy<UserContactLogic>(() => { return new UserContactLogic(); });
        public static UserContactLogic Instance { get { return instance.Value; } }

        private UserContactLogic() : base() { }

        public async Task SaveAndUpdate(UserContact entity)
        {
            // The remote update is awaited first, so if it throws, Save is never reached and the
            // local copy stays as it was.
            await this.RemoteDataService.UpdateContacts(UpdateUserContacts.Request.Create(UserContactDto.Create(entity.Key, entity.Value, entity.Label)));
            this.Save(entity);
        }
    }
}
