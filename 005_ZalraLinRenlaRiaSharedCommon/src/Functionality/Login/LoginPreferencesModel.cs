/*
 * Model that asks the remote service for the chat-start preferences. The service is resolved
 * through InterfacesResolver on every property access instead of being cached.
 */
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Login
{
    using ZalraLin.RenlaRia.Shared.Common.Functionality.Login.MVP;
    using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.LoginPreferences;


    public class LoginPreferencesModel : ILoginPreferencesModel
    {
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }

        public async Task<ZalraLin.RenlaRia.Common.Proxies.Dtos.Login.LoginPreferences.Response> ChatStart()
        {
            try
            {
                return await this.RemoteDataService.ChatStart();
            }
            catch (Exception ex)
            {
                // Errors are rethrown to the caller; LoginPreferencesPresenter catches them and
                // falls back to a default delay.
                throw ex;
            }
        }
    }
}
