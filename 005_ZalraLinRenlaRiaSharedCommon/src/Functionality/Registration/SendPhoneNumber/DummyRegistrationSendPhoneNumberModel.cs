/*
 * Simulates the phone-number registration model: every method waits one second and then returns a
 * freshly built response, without using its request argument or contacting any service. Each
 * social or standard verify-number call yields an empty response object. The privacy call is the
 * only one that fills in data, a fixed privacy URL. Because it implements
 * IRegistrationSendPhoneNumberModel, it can take the place of the real model wherever that
 * interface is expected, with the delay imitating network latency.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP;
using System.Threading.Tasks;
using RegistrationSendOtpFromLoginIconSocialResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response;
using RegistrationCheckVerifyCodeResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response;
using RegistrationVerifyNumberResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.Response;
using RegistrationVerifyNumberRequestFacebook = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestFacebook;
using RegistrationVerifyNumberRequestGoogle = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestGoogle;
using RegistrationVerifyNumberRequestStandard = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestStandard;
using RegistrationVerifyNumberRequestTwitter = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestTwitter;
using System;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationGetPrivacy;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumber
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of calls in any order.
    /// </summary>
    public class DummyRegistrationSendPhoneNumberModel : IRegistrationSendPhoneNumberModel
    {
        public DummyRegistrationSendPhoneNumberModel()
        {
        }

        /// <summary>
        /// Ignores the Facebook request and, after a one-second delay, returns a response whose
        /// fields all keep their default values.
        /// </summary>
        public async Task<RegistrationVerifyNumberResponse> RegistrationFacebookVerifyNumber(RegistrationVerifyNumberRequestFacebook request)
        {
            await Task.Delay(1000);
            try
            {
                return new RegistrationVerifyNumberResponse();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Response here resolves to the nested RegistrationGetPrivacy.Response type through the
        /// using static directive. The other response types are imported under distinct aliases, so
        /// the name is unambiguous.
        /// </summary>
        public async Task<Response> RegistrationGetPrivacyURL()
        {
            await Task.Delay(1000);
            try
            {
                // Only PrivacyURL is set, to a constant. Callers receive the same address on every
                // call.
                return new Response()
                {
                    PrivacyURL = "https://privacy.example/staticApp/viewPrivacy/privacy-it.html"
                };
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Apple variant written on one line without the try block. It behaves like the other
        /// verify methods: a one-second delay, then an empty response.
        /// </summary>
        public async Task<RegistrationVerifyNumberResponse> RegistrationAppleVerifyNumber(ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestApple request) { await Task.Delay(1000); return new RegistrationVerifyNumberResponse(); }

        /// <summary>
        /// Same behaviour as the Facebook variant: the Google request is not read.
        /// </summary>
        public async Task<RegistrationVerifyNumberResponse> RegistrationGoogleVerifyNumber(RegistrationVerifyNumberRequestGoogle request)
        {
            await Task.Delay(1000);
            try
            {
                return new RegistrationVerifyNumberResponse();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Standard registration also gets an empty response after the one-second delay, whatever
        /// the request holds.
        /// </summary>
        public async Task<RegistrationVerifyNumberResponse> RegistrationStandardVerifyNumber(RegistrationVerifyNumberRequestStandard request)
        {
            await Task.Delay(1000);
            try
            {
                return new RegistrationVerifyNumberResponse();
            }
            catch (Exception e)
            {
                throw e;
            }
        }    

        /// <summary>
        /// Twitter variant, identical in behaviour to the other verify-number methods.
        /// </summary>
        public async Task<RegistrationVerifyNumberResponse> RegistrationTwitterVerifyNumber(RegistrationVerifyNumberRequestTwitter request)
        {
            await Task.Delay(1000);
            try
            {
                return new RegistrationVerifyNumberResponse();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
