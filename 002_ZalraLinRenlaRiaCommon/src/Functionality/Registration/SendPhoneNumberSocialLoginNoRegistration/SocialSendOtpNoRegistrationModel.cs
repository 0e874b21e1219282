/*
 * Server access for the one-time-code step of the social login flow without registration. CheckOtp
 * sends the phone number, token and code to the social code-check call. ControlNumber does not
 * call the service itself; it delegates to the phone-step model so a resend uses the same request
 * as that step. The privacy address is fetched straight from the service. Every failure is
 * rethrown to the presenter.
 */
using System;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;

using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using ZalraLin.RenlaRia.Common.Utils;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class SocialSendOtpNoRegistrationModel : ISocialSendOtpNoRegistrationModel
    {
        /// <summary>
        /// Created once in the constructor and reused for every ControlNumber call.
        /// </summary>
        private ISocialSendPhoneNoRegistrationModel sendPhoneNumberModel;

        public SocialSendOtpNoRegistrationModel()
        {
            this.sendPhoneNumberModel = new SocialSendPhoneNoRegistrationModel();
        }

        #region ISocialSendOtpNoRegistrationModel implementation

        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        /// <summary>
        /// The presenter reads GoToLogin and LoginSocialUsername from this reply.
        /// </summary>
        async public Task<Response> CheckOtp(Request request)
        {
            Response response;

            try
            {
                response = await RemoteDataService.CheckOtpSocial(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Because this delegates to the phone-step model, a resend reaches
        /// ControlNumberSocialFromIconLogin, the same service call the phone step uses.
        /// </summary>
        async public Task<Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response> ControlNumber(Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request request)
        {
            Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response response;

            try
            {
                response = await sendPhoneNumberModel.ControlNumber(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Returns the same privacy reply type that the registration models use.
        /// </summary>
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
