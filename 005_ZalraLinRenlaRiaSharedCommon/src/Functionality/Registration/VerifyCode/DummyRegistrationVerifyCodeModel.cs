/*
 * Stands in for the registration verify-code model by simulating each call. Every method waits one
 * second through Task.Delay and then returns a newly constructed response of the matching DTO
 * type, holding whatever defaults that type's constructor sets. No state is kept between calls, so
 * the methods can be called in any order or at the same time. Most bodies wrap the delay in a
 * try/catch that rethrows.
 */
using System;
using ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode.MVP;
using CheckVerifyCodeDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode;
using SendOtpFromLoginIconSocialDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial;
using SendOtpDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp;
using VerifyNumberDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode
{
    /// <summary>
    /// Satisfies IRegistrationVerifyCodeModel without contacting any service, so callers of that
    /// interface run against fixed, delayed results.
    /// </summary>
    public class DummyRegistrationVerifyCodeModel : IRegistrationVerifyCodeModel
    {
        public async Task<VerifyNumberDtos.Response> ResendRegistrationStandardVerifyCode(VerifyNumberDtos.RequestStandard request)
        {
            try
            {
                // Awaiting 1000 ms yields to the caller before completing, so the returned task is
                // still pending when handed back.
                await Task.Delay(1000);
                return new VerifyNumberDtos.Response();
            }
            catch
            {
                // Any caught exception is replaced by a new Exception with no message or inner
                // exception, so the caller sees only the base type.
                throw new Exception();
            }
        }

        public async Task<CheckVerifyCodeDtos.Response> CheckVerifyCode(CheckVerifyCodeDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                return new CheckVerifyCodeDtos.Response();
            }
            catch
            {
                throw new Exception();
            }
        }

        public async Task<SendOtpDtos.Response> RegistrationFacebookSendOtp(SendOtpDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                return new SendOtpDtos.Response();
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex passes on the same exception object, but its stack
                // trace restarts at this line.
                throw ex;
            }
        }

        /// <summary>
        /// Same delay and empty response as the others, with no try/catch, so an exception from the
        /// await reaches the caller unchanged.
        /// </summary>
        public async Task<SendOtpDtos.Response> RegistrationAppleSendOtp(SendOtpDtos.Request request) { await Task.Delay(1000); return new SendOtpDtos.Response(); }

        public async Task<SendOtpDtos.Response> RegistrationGoogleSendOtp(SendOtpDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                return new SendOtpDtos.Response();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<SendOtpDtos.Response> RegistrationStandardSendOtp(SendOtpDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                return new SendOtpDtos.Response();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<SendOtpDtos.Response> RegistrationTwitterSendOtp(SendOtpDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                return new SendOtpDtos.Response();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uses the separate login-icon social DTOs but follows the same delay-then-new-response
        /// steps.
        /// </summary>
        public async Task<SendOtpFromLoginIconSocialDtos.Response> RegistrationSendOtpFromLoginIconSocial(SendOtpFromLoginIconSocialDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                return new SendOtpFromLoginIconSocialDtos.Response();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
