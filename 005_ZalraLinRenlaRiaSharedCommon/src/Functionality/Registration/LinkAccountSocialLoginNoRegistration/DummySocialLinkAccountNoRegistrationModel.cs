/*
 * Implements the link-account model interface without any remote call: LinkAccount waits one
 * second and then returns a newly constructed Response with no fields set, so callers still go
 * through the asynchronous path and its timing.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration
{
    public class DummySocialLinkAccountNoRegistrationModel : ISocialLinkAccountNoRegistrationModel
    {
        public async Task<Response> LinkAccount(Request request)
        {
            try
            {
                // The one-second wait gives the caller's loader time to show before the result
                // arrives.
                await Task.Delay(1000);
                return new Response();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
