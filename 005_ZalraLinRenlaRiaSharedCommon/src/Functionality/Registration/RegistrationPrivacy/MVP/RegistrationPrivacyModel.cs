/*
 * Requests a one-time code for one of four registration kinds (Facebook, Google, standard or
 * Twitter) through the remote service. Each method follows the same shape: resolve the service,
 * await its matching call, and return the response. All four share one Request and Response type,
 * so the caller chooses the channel only by which method it calls.
 */
using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp;
using ZalraLin.RenlaRia.Common.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public class RegistrationPrivacyModel : IRegistrationPrivacyModel
    {
        /// <summary>
        /// Looked up on each access, so every send uses the implementation currently registered
        /// with the resolver.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }


        public async Task<Response> RegistrationFacebookSendOtp(Request request)
        {

            try
            {
                // Exceptions from the remote call propagate to the caller; nothing here retries or
                // substitutes a response.
                Response response =
                    await RemoteDataService.RegistrationFacebookSendOtp(request);

                return response;

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public async Task<Response> RegistrationGoogleSendOtp(Request request)
        {

            try
            {
                Response response =
                    await RemoteDataService.RegistrationGoogleSendOtp(request);

                return response;

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public async Task<Response> RegistrationStandardSendOtp(Request request)
        {

            try
            {
                Response response =
                    await RemoteDataService.RegistrationStandardSendOtp(request);

                return response;

            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public async Task<Response> RegistrationTwitterSendOtp(Request request)
        {

            try
            {
                Response response =
                    await RemoteDataService.RegistrationTwitterSendOtp(request);

                return response;

            }
            catch (Exception e)
            {
                throw e;
            }

        }
    }


}
