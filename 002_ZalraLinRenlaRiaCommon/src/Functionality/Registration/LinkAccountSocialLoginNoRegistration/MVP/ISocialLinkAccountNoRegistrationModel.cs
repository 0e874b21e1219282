/*
 * Single remote call linking a social account, taking its Request DTO and returning a Task of its
 * Response.
 */
using ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP
{
    public interface ISocialLinkAccountNoRegistrationModel
    {
        Task<SocialLinkAccountNoRegistration.Response> LinkAccount(SocialLinkAccountNoRegistration.Request request);
    }
}
