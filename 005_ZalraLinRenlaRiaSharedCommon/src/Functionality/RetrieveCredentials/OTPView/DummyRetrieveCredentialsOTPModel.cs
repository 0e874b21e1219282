/*
 * Implements the OTP model interface with fixed, local results instead of remote calls. Each
 * operation awaits a one-second Task.Delay to imitate a network round trip, then returns either an
 * empty response object or, for sending the OTP, the Data part of a fixed JSON envelope. No
 * request argument is read, so every call gives the same result whatever the input.
 */
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.OTPView.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using ResetPasswordDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsResetPassword;
using SendOTPDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendOTP;
using SendVerifyCodeOnMailDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsSendVerifyCodeOnMail;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.OTPView
{
    public class DummyRetrieveCredentialsOTPModel : IRetrieveCredentialsOTPModel
    {
        /// <summary>
        /// Fixed JSON envelope in the shape of a BaseRenlaRiaResponse. Json.NET accepts its
        /// single-quoted keys and strings.
        /// </summary>
        private string customResponse = "{'env': 'locale','esb': 'simulatore','returnCode': 'OK','returnMessage': 'Codice Verifica corretto','returnErrorCode': 0,'cacheTime': 0,'dtTime': 'Wed Aug 01 08:11:04 GMT 2018','data': {'className': 'RecuperaCredenzialiResponseData','uidVerifyCode': 'CFf47OJ2nk','registrationStandard' : false,'loginSocial': {'googleLogin': 'Luca Verdi','facebookLogin': 'Luca Verdi','twitterLogin': 'Luca Verdi'}}}";

        public async Task<ResetPasswordDtos.Response> ResetPassword(ResetPasswordDtos.Request request)
        {
            await Task.Delay(1000);
            return new ResetPasswordDtos.Response { };
        }

        public async Task<SendVerifyCodeOnMailDtos.Response> SendOTPOnMail(SendVerifyCodeOnMailDtos.Request request)
        {
            await Task.Delay(1000);
            return new SendVerifyCodeOnMailDtos.Response();
        }

        public async Task<SendOTPDtos.Response> SendOTPRetrieveCredentials(SendOTPDtos.Request request)
        {
            try
            {
                await Task.Delay(1000);
                // Deserializes the whole envelope but returns only Data. Fields of the data object
                // with no matching property on SendOTPDtos.Response are ignored under Json.NET's
                // default settings.
                return JsonConvert.DeserializeObject<BaseRenlaRiaResponse<SendOTPDtos.Response>>(customResponse).Data;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
