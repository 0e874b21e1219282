/*
 * Forwards a social account-link request to the remote service and hands back its response
 * unchanged.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration
{
    public class SocialLinkAccountNoRegistrationModel : ISocialLinkAccountNoRegistrationModel
    {

        /// <summary>
        /// Resolved anew on every access rather than cached, so whatever implementation the
        /// resolver holds at call time is used.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return Utils.InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }


        /// <summary>
        /// Awaits the remote call. Any exception it raises reaches the caller; in the presenter,
        /// that exception is passed to the view.
        /// </summary>
        public async Task<Response> LinkAccount(Request request)
        {

            try
            {
                Response response =
                    await RemoteDataService.LinkAccountSocial(request);

                return response;

            }
            catch (Exception e)
            {
                throw e;
            }


        }


    }
}
