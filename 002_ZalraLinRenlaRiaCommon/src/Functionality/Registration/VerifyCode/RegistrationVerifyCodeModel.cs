/*
 * Wraps each registration verify-code service call used by RegistrationVerifyCodePresenter in an
 * awaitable method. The calls cover resending a standard verification number, checking the typed
 * code, and requesting a one-time code per sign-up provider or from the social login icon. Every
 * method forwards its request to the IRenlaRiaServices instance and returns the service's response
 * as is. No errors are handled here: each catch rethrows, so the presenter decides how to report
 * them, and the class keeps no state between calls.
 */
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using RegistrationVerifyNumberRequestStandard = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestStandard;
using RegistrationVerifyNumberResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.Response;
using RegistrationCheckVerifyCodeRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Request;
using RegistrationCheckVerifyCodeResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response;
using RegistrationSendOtpRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp.Request;
using RegistrationSendOtpResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp.Response;
using RegistrationSendOtpFromLoginIconSocialRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Request;
using RegistrationSendOtpFromLoginIconSocialResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode
{
    public class RegistrationVerifyCodeModel : IRegistrationVerifyCodeModel
    {
        /// <summary>
        /// Resolved through InterfacesResolver on every access rather than cached, so each call
        /// goes through the resolver again.
        /// </summary>
        private IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }

        public RegistrationVerifyCodeModel()
        {
            
        }

        /// <summary>
        /// Takes the Users DTO RequestStandard and Response types, unlike the other methods here,
        /// which use Registration DTOs.
        /// </summary>
        public async Task<RegistrationVerifyNumberResponse> ResendRegistrationStandardVerifyCode(RegistrationVerifyNumberRequestStandard request)
        {
            try
            {
                return await RemoteDataService.RegistrationStandardVerifyNumber(request);
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception. Every method in this class follows the same
                // pattern and leaves reporting to the caller's view.ManageException.
                throw ex;
            }
        }

        /// <summary>
        /// Returns the check result; after a correct code the presenter passes its TokenOtp and
        /// Email to the view.
        /// </summary>
        public async Task<RegistrationCheckVerifyCodeResponse> CheckVerifyCode(RegistrationCheckVerifyCodeRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationCheckVerifyCode(request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The five provider methods from here on share the RegistrationSendOtp request and
        /// response types and differ only in which service method they call. The presenter picks
        /// one from its RegistrationTypeEnum value.
        /// </summary>
        public async Task<RegistrationSendOtpResponse> RegistrationFacebookSendOtp(RegistrationSendOtpRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationFacebookSendOtp(request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<RegistrationSendOtpResponse> RegistrationGoogleSendOtp(RegistrationSendOtpRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationGoogleSendOtp(request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<RegistrationSendOtpResponse> RegistrationStandardSendOtp(RegistrationSendOtpRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationStandardSendOtp(request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<RegistrationSendOtpResponse> RegistrationTwitterSendOtp(RegistrationSendOtpRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationTwitterSendOtp(request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<RegistrationSendOtpResponse> RegistrationAppleSendOtp(RegistrationSendOtpRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationAppleSendOtp(request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Serves the social login icon path. Its request carries the phone number as well as the
        /// token, unlike the provider-specific send methods.
        /// </summary>
        public async Task<RegistrationSendOtpFromLoginIconSocialResponse> RegistrationSendOtpFromLoginIconSocial(RegistrationSendOtpFromLoginIconSocialRequest request)
        {
            try
            {
                return await RemoteDataService.RegistrationSendOtpFromLoginIconSocial(request);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
