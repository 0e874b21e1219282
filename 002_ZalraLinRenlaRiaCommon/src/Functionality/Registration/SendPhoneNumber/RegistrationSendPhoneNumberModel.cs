/*
 * Wraps the remote registration service for the phone-number step. Each method passes its request
 * to the matching service call and returns the reply unchanged. The standard, Facebook, Google,
 * Twitter and Apple verify calls all share one Response type, whose Token the presenter reads. A
 * separate call fetches the privacy page address. Exceptions are rethrown to the caller, and the
 * presenter hands them to its view.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumber
{
    public class RegistrationSendPhoneNumberModel : IRegistrationSendPhoneNumberModel
    {
        /// <summary>
        /// Evaluated on every access, so the service is resolved again for each call and the model
        /// holds no reference of its own.
        /// </summary>
        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        #region IRegistrationSendPhoneNumberModel implementation
        
        /// <summary>
        /// The presenter stores PrivacyURL from this reply before showing the privacy document.
        /// </summary>
        public async Task<Proxies.Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL()
        {
            Proxies.Dtos.Registration.RegistrationGetPrivacy.Response response;

            try
            {
                response = await RemoteDataService.RegistrationGetPrivacyURL();
            }
            catch (Exception e)
            {
                // Rethrown unchanged so the caller decides how to report the failure; the model
                // does no handling of its own.
                throw e;
            }
                       
            return response;
        }

        /// <summary>
        /// The standard request carries only the phone number, with no social token.
        /// </summary>
        public async Task<Response> RegistrationStandardVerifyNumber(RequestStandard request)
        {
            Response response;

            try
            {
                response = await RemoteDataService.RegistrationStandardVerifyNumber(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        public async Task<Response> RegistrationFacebookVerifyNumber(RequestFacebook request)
        {
            Response response;

            try
            {
                response = await RemoteDataService.RegistrationFacebookVerifyNumber(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        public async Task<Response> RegistrationGoogleVerifyNumber(RequestGoogle request)
        {
            Response response;

            try
            {
                response = await RemoteDataService.RegistrationGoogleVerifyNumber(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        /// <summary>
        /// Unlike the other social requests, the Twitter request carries both the OAuth token and
        /// the verifier.
        /// </summary>
        public async Task<Response> RegistrationTwitterVerifyNumber(RequestTwitter request)
        {
            Response response;

            try
            {
                response = await RemoteDataService.RegistrationTwitterVerifyNumber(request);
            }
            catch (Exception e)
            {
                throw e;
            }

            return response;
        }

        public async Task<Response> RegistrationAppleVerifyNumber(RequestApple request)
        {
            Response response;

            try
            {
                response = await RemoteDataService.RegistrationAppleVerifyNumber(request);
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
