/*
 * Data access for the registration verify-code step: each public method passes its request DTO to
 * the remote IRenlaRiaServices and returns that call's response unchanged. The service is looked
 * up through InterfacesResolver on every call and nothing is cached, so the class holds no state
 * and its methods can be called in any order. Which send-OTP variant runs is left to the caller of
 * the MVP model interface.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode
{
    /// <summary>
    /// Has no fields, so any instance behaves the same as another and can be shared or recreated
    /// freely.
    /// </summary>
    public class RegistrationVerifyCodeModel : IRegistrationVerifyCodeModel
    {
        /// <summary>
        /// Resolved anew on each read, so an IRenlaRiaServices registration must exist by the time
        /// a method runs, not when the model is constructed.
        /// </summary>
        IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }

        /// <summary>
        /// Empty on purpose of the design shown: nothing is resolved here, so constructing the
        /// model does not depend on service registration.
        /// </summary>
        public RegistrationVerifyCodeModel()
        {
        }

        /// <summary>
        /// Despite the resend name, this calls the standard verify-number endpoint and returns the
        /// Users.RegistrationVerifyNumber response type, not the send-OTP one.
        /// </summary>
        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.Response> ResendRegistrationStandardVerifyCode(RequestStandard request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationStandardVerifyNumber(request);
                return res;

            }
            catch (Exception ex)
            {
                // Rethrows the caught exception object itself, with no wrapping or translation, so
                // the caller sees the remote call's exception type.
                throw ex;
            }
        }

        /// <summary>
        /// Forwards the entered code for a server-side check; any pass or fail result arrives in
        /// the returned response, not as an exception thrown here.
        /// </summary>
        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response> CheckVerifyCode(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Request request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationCheckVerifyCode(request);
                return res;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The Facebook, Google, Standard and Twitter send-OTP methods share one
        /// RegistrationSendOtp request and response type and differ only in the service method
        /// called.
        /// </summary>
        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationFacebookSendOtp(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationFacebookSendOtp(request);
                return res;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationGoogleSendOtp(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationGoogleSendOtp(request);
                return res;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationStandardSendOtp(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationStandardSendOtp(request);
                return res;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Response> RegistrationTwitterSendOtp(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationTwitterSendOtp(request);
                return res;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses its own RegistrationSendOtpFromLoginIconSocial request and response types, so its
        /// DTOs are not interchangeable with the other send-OTP methods.
        /// </summary>
        public async Task<ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response> RegistrationSendOtpFromLoginIconSocial(ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Request request)
        {
            try
            {
                var res = await RemoteDataService.RegistrationSendOtpFromLoginIconSocial(request);
                return res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
