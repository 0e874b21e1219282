/*
 * Model for the phone-number step of the social login done without registration. It sends the
 * number to the remote service for checking and fetches the privacy URL. It keeps no state, and
 * the service is looked up each time a method runs. Errors are not handled here and reach the
 * caller.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using RegistrationGetPrivacy = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationGetPrivacy;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class SocialSendPhoneNoRegistrationModel : ISocialSendPhoneNoRegistrationModel
    {
        #region Proxy
        /// <summary>
        /// Resolved on every access, not stored.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }
        #endregion

        #region ISocialSendPhoneNoRegistrationModel implementation
        /// <summary>
        /// Calls ControlNumberSocialFromIconLogin. SocialSendOtpNoRegistrationModel also reaches
        /// this method for its own phone check.
        /// </summary>
        public async Task<Response> ControlNumber(Request request)
        {
            try
            {
                Response resp = await RemoteDataService.ControlNumberSocialFromIconLogin(request);
                return resp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Registration privacy update
        /// <summary>
        /// Passes the service's privacy response through unchanged.
        /// </summary>
        public async Task<RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL()
        {
            try
            {
                RegistrationGetPrivacy.Response resp = await RemoteDataService.RegistrationGetPrivacyURL();
                return resp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
