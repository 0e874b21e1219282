/*
 * Implements the OTP model interface without any remote call, for both the OTP check and the
 * number re-send. Each method waits one second and then returns a fixed Response with GoToLogin
 * set to true. In SocialSendOtpNoRegistrationPresenter, that value makes the OTP check route to
 * the view that links a social account rather than to the social-info display.
 */
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration
{

    public class DummySocialSendOtpNoRegistration : ISocialSendOtpNoRegistrationModel
    {

        public async Task<Response> CheckOtp(Request request)
        {
            try
            {
                await Task.Delay(1000);
                // The request is ignored, so every OTP is accepted and gets the same reply. The
                // three social usernames are filled in, but a presenter only reads them when
                // GoToLogin is false.
                var response = new Response()
                {
                    LoginSocialUsername = { FacebookLogin = "demo.user", GoogleLogin = "demo.user", TwitterLogin = "demo.user" },
                    GoToLogin = true
                };
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<global::ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response> ControlNumber(global::ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request request)
        {
            try
            {
                await Task.Delay(1000);
                // ControlNumber here uses the phone-number DTOs and always returns GoToLogin true,
                // whatever number or token the request carries.
                var response = new global::ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Response() { GoToLogin = true };
                return response;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        
    }
}
