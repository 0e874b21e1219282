/*
 * Model for the OTP step of the social login done without registration. It checks the OTP, checks
 * the phone number again and fetches the privacy URL. The OTP check and the privacy fetch call the
 * remote service directly, and that service is looked up on each use. The phone check is handed to
 * a SocialSendPhoneNoRegistrationModel built in the constructor, so it reaches the same service
 * call as the phone step. Each method awaits its call and returns the response, and errors reach
 * the caller.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using RegistrationGetPrivacy = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationGetPrivacy;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using SocialSendPhoneNoRegistration = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class SocialSendOtpNoRegistrationModel : ISocialSendOtpNoRegistrationModel
    {
        #region Variables
        /// <summary>
        /// Created once per instance and used only by ControlNumber.
        /// </summary>
        ISocialSendPhoneNoRegistrationModel sendPhoneNumberModel;
        #endregion

        #region PublicMethods
        public SocialSendOtpNoRegistrationModel()
        {
            sendPhoneNumberModel = new SocialSendPhoneNoRegistrationModel();
        }
        #endregion

        #region Proxy
        /// <summary>
        /// Looked up through InterfacesResolver on every access, with no caching.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }
        #endregion

        #region ISocialSendOtpNoRegistrationModel implementation
        /// <summary>
        /// Sends the OTP request to CheckOtpSocial and returns the response unchanged.
        /// </summary>
        public async Task<Response> CheckOtp(Request request)
        {
            try
            {
                Response resp = await RemoteDataService.CheckOtpSocial(request);
                return resp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Phone number check
        /// <summary>
        /// Delegates to the phone model, which calls ControlNumberSocialFromIconLogin.
        /// </summary>
        public async Task<SocialSendPhoneNoRegistration.Response> ControlNumber(SocialSendPhoneNoRegistration.Request request)
        {
            try
            {
                SocialSendPhoneNoRegistration.Response resp = await sendPhoneNumberModel.ControlNumber(request);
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
        /// Makes the same service call as the method of the same name in
        /// SocialSendPhoneNoRegistrationModel.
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
