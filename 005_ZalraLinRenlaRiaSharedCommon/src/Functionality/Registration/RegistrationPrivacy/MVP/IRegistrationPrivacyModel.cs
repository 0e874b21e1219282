/*
 * Model contract with one send-OTP call each for standard, Facebook, Google and Twitter
 * registration, all sharing the Request and Response from the Common.Proxies RegistrationSendOtp
 * DTOs.
 */
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public interface IRegistrationPrivacyModel
    {
        Task<Response> RegistrationStandardSendOtp(Request request);
        Task<Response> RegistrationFacebookSendOtp(Request request);
        Task<Response> RegistrationGoogleSendOtp(Request request);
        Task<Response> RegistrationTwitterSendOtp(Request request);
    }
}
