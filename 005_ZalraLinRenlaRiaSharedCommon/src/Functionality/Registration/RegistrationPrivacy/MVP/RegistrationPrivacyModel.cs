using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy.MVP
{
    public class RegistrationPrivacyModel : IRegistrationPrivacyModel
    {
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return Utils.InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }


        public async Task<Response> RegistrationFacebookSendOtp(Request request)
        {

            try
            {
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
