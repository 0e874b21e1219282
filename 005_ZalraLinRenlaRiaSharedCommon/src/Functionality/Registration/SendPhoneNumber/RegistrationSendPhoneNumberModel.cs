/*
 * Forwards registration calls to a remote service, with one method per call: fetching the privacy
 * URL and verifying a phone number by standard, Facebook, Google or Twitter request. Each method
 * awaits the service call with ConfigureAwait(false), returns the response as is, and rethrows any
 * exception to its caller. The four verify methods share one Response type and differ only in
 * their request type.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumber
{
    public class RegistrationSendPhoneNumberModel : IRegistrationSendPhoneNumberModel
    {
        /// <summary>
        /// The service is resolved through InterfacesResolver on every access and is not kept in a
        /// field, so each call uses whatever the resolver returns at that moment.
        /// </summary>
        private IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationGetPrivacy.Response> RegistrationGetPrivacyURL()
        {
            try
            {
                // ConfigureAwait(false) only affects the continuation inside this method; a caller
                // that awaits the returned task without it, as the presenter does, still resumes
                // on its own captured context.
                var response = await RemoteDataService.RegistrationGetPrivacyURL().ConfigureAwait(false);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<Response> RegistrationStandardVerifyNumber(RequestStandard request)
        {
            try
            {
                var response = await RemoteDataService.RegistrationStandardVerifyNumber(request).ConfigureAwait(false);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<Response> RegistrationFacebookVerifyNumber(RequestFacebook request)
        {
            try
            {
                var response = await RemoteDataService.RegistrationFacebookVerifyNumber(request).ConfigureAwait(false);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<Response> RegistrationGoogleVerifyNumber(RequestGoogle request)
        {
            try
            {
                var response = await RemoteDataService.RegistrationGoogleVerifyNumber(request).ConfigureAwait(false);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<Response> RegistrationTwitterVerifyNumber(RequestTwitter request)
        {
            try
            {
                var response = await RemoteDataService.RegistrationTwitterVerifyNumber(request).ConfigureAwait(false);
                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
