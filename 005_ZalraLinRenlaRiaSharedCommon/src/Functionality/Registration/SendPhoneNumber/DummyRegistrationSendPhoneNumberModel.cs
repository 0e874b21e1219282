using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP;
using System.Threading.Tasks;
using RegistrationSendOtpFromLoginIconSocialResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response;
using RegistrationCheckVerifyCodeResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response;
using RegistrationVerifyNumberResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.Response;
using RegistrationVerifyNumberRequestFacebook = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestFacebook;
using RegistrationVerifyNumberRequestGoogle = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestGoogle;
using RegistrationVerifyNumberRequestStandard = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestStandard;
using RegistrationVerifyNumberRequestTwitter = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber.RequestTwitter;
using System;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationGetPrivacy;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumber
{
    public class DummyRegistrationSendPhoneNumberModel : IRegistrationSendPhoneNumberModel
    {
        public DummyRegistrationSendPhoneNumberModel()
        {
        }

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

        public async Task<Response> RegistrationGetPrivacyURL()
        {
            await Task.Delay(1000);
            try
            {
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
