/*
 * Sends a social account link request to the remote service and returns its response, letting any
 * exception propagate to the caller.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration
{
    public class SocialLinkAccountNoRegistrationModel : ISocialLinkAccountNoRegistrationModel
    {
        /// <summary>
        /// Resolved on every access, so each call uses whatever IRenlaRiaServices
        /// InterfacesResolver returns at that moment.
        /// </summary>
        private IRenlaRiaServices RemoteDataService { get { return InterfacesResolver.Resolve<IRenlaRiaServices>(); } }

        public async Task<Response> LinkAccount(Request request)
        {
            try
            {
                var response = await RemoteDataService.LinkAccountSocial(request);
                return response;
            }
            catch (Exception ex)
            {
                // The caught exception is rethrown, so the presenter's catch still sees the
                // failure.
                throw ex;
            }
        }
    }
}
