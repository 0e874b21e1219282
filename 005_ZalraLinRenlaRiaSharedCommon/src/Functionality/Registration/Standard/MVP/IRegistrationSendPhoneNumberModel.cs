/*
 * Model contract for the standard registration step: it fetches the privacy URL response and
 * verifies a phone number with one call per registration kind. Each call has its own request type,
 * but all return the shared RegistrationVerifyNumber Response.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP
{
    public interface IRegistrationSendPhoneNumberModel
    {
        Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL();
        Task<Response> RegistrationStandardVerifyNumber(RequestStandard request);
        Task<Response> RegistrationFacebookVerifyNumber(RequestFacebook request);
        Task<Response> RegistrationGoogleVerifyNumber(RequestGoogle request);
        Task<Response> RegistrationTwitterVerifyNumber(RequestTwitter request);
    }
}
