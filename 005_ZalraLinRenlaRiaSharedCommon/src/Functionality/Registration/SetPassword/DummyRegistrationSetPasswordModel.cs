/*
 * Stands in for the set-password model, waiting one second on each call and then returning fixed
 * results instead of contacting a service.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Registration.InsertEmail.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword
{
    public class DummyRegistrationSetPasswordModel : IRegistrationSetPasswordModel
    {
        public DummyRegistrationSetPasswordModel()
        {

        }

        /// <summary>
        /// Async void, so the callback fires about a second later with an empty response, and the
        /// caller cannot await it.
        /// </summary>
        public async void CheckNewPassword(ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Request request, Action<ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Response> OnPasswordChecked)
        {
            await Task.Delay(1000);
            OnPasswordChecked(new ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Response());
        }

        /// <summary>
        /// Ignores both arguments and always reports success.
        /// </summary>
        public async Task<bool> RecoverChangePassword(ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRecoverPasswordChange.Request request, bool rememberMe)
        {
            await Task.Delay(1000);
            return true;
        }

        public async Task<Response> SetupNewPassword(Request request)
        {
            await Task.Delay(1000);
            // A complete response envelope is hardcoded here, so nothing about the request affects
            // the result.
            String json = "{\"env\": \"locale\",\"esb\": \"simulatore\",\"returnCode\": \"OK\",\"returnMessage\": \"\",\"returnErrorCode\": 0,\"cacheTime\": 0,\"dtTime\": \"Fri Sep 07 09:00:04 GMT 2018\",\"data\": {\"className\":\"RegistrazioneStep3ResponseData\",\"listaNumeriLogin\":[\"3000000001\",\"3000000002\"]}}";
            // Only the envelope's `Data` part is returned, matching the shape the real model hands
            // back.
            var result = JsonConvert.DeserializeObject<BaseRenlaRiaResponse<Response>>(json).Data;

            return result;
        }
    }
}
