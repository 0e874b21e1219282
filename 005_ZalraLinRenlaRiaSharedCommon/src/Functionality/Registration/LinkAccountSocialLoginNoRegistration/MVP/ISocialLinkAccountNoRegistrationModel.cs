/*
 * Model contract that sends a link-account Request from the SocialLinkAccountNoRegistration DTOs
 * and awaits its Response.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP
{
    public interface ISocialLinkAccountNoRegistrationModel
    {
        Task<Response> LinkAccount(Request request);
    }
}
