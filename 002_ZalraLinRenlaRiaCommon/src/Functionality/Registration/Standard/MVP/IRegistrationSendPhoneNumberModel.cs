/*
 * Model contract for the standard registration phone-number step. It fetches the privacy URL and
 * verifies a phone number through one call per registration path: standard, Facebook, Google,
 * Apple and Twitter. Every verify call returns the same RegistrationVerifyNumber Response, but
 * each takes its own request type, so the caller must use the method that matches the chosen path.
 */
using ZalraLin.RenlaRia.Common.Proxies;
using GetPrivacyDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationGetPrivacy;
using VerifyNumberDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP
{
    public interface IRegistrationSendPhoneNumberModel
    {
        Task<GetPrivacyDtos.Response> RegistrationGetPrivacyURL();

        Task<VerifyNumberDtos.Response> RegistrationStandardVerifyNumber(VerifyNumberDtos.RequestStandard request);

        Task<VerifyNumberDtos.Response> RegistrationFacebookVerifyNumber(VerifyNumberDtos.RequestFacebook request);

        Task<VerifyNumberDtos.Response> RegistrationGoogleVerifyNumber(VerifyNumberDtos.RequestGoogle request);

        Task<VerifyNumberDtos.Response> RegistrationAppleVerifyNumber(VerifyNumberDtos.RequestApple request);

        Task<VerifyNumberDtos.Response> RegistrationTwitterVerifyNumber(VerifyNumberDtos.RequestTwitter request);
    }
}
