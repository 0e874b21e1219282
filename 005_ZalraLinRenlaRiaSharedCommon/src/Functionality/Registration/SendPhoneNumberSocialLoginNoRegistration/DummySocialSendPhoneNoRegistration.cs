/*
 * Implements the phone-number model interface without any remote call. ControlNumber waits one
 * second and always answers GoToLogin false, which sends SocialSendPhoneNoRegistrationPresenter
 * into its privacy-URL branch. RegistrationGetPrivacyURL returns an empty Response at once.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class DummySocialSendPhoneNoRegistration : ISocialSendPhoneNoRegistrationModel
    {
        public async Task<Response> ControlNumber(Request request)
        {
            try
            {
                await Task.Delay(1000);
                // GoToLogin false makes the presenter fetch the privacy URL instead of moving on
                // to the OTP screen.
                var response = new Response() { GoToLogin = false };
                return response;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<global::ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL()
        {
            try
            {

                // No delay is applied here, and PrivacyURL keeps whatever default the Response
                // type gives it.
                return new global::ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationGetPrivacy.Response();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
    }
}
