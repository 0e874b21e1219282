/*
 * Server access for the phone-number step of the social login flow without registration. It
 * forwards a phone number and token check and a privacy address fetch to the remote service, and
 * rethrows any failure. The OTP-step model reuses its ControlNumber for resends.
 */
using System;
using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Common.Utils;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class SocialSendPhoneNoRegistrationModel : ISocialSendPhoneNoRegistrationModel
    {
        #region ISocialSendPhoneNoRegistrationModel implementation

        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        async public Task<Response> ControlNumber(Request request)
        {
            Response response;

            try
            {
                // The reply's GoToLogin flag tells the presenter whether to open the code screen
                // or the privacy document.
                response = await RemoteDataService.ControlNumberSocialFromIconLogin(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        async public Task<Proxies.Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL()
        {
            Proxies.Dtos.Registration.RegistrationGetPrivacy.Response response;

            try
            {
                response = await RemoteDataService.RegistrationGetPrivacyURL();
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        #endregion
    }
}
