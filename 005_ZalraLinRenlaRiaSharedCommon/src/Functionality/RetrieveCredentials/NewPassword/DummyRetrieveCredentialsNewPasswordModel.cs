/*
 * Implements the new-password model with fixed outcomes: each method waits one second and calls no
 * service. CheckNewPassword is async void, so callers cannot await it, and its result arrives only
 * through the callback as a newly constructed Response with default values.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using UserRecoverPasswordChange = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRecoverPasswordChange;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword
{
    public class DummyRetrieveCredentialsNewPasswordModel : IRetrieveCredentialsNewPasswordModel
    {
        public DummyRetrieveCredentialsNewPasswordModel()
        {
        }

        public async void CheckNewPassword(Request request, Action<Response> OnPasswordChecked)
        {
            await Task.Delay(1000);
            OnPasswordChecked.Invoke(new Response());
        }

        /// <summary>
        /// Both password operations ignore their arguments and always complete with true.
        /// </summary>
        public async Task<bool> RecoverChangePassword(UserRecoverPasswordChange.Request request, bool rememberMe)
        {
            await Task.Delay(1000);
            return true;
        }

        public async Task<bool> SetupNewPassword(UserRecoverPasswordChange.Request request)
        {
            await Task.Delay(1000);
            return true;
        }
    }
}
