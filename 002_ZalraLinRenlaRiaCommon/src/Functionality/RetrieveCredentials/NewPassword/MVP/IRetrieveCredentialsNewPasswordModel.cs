/*
 * Model contract for setting a new password during credential retrieval.
 */
using PasswordChangeDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRecoverPasswordChange;
using CheckPwdDtos = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP
{
    public interface IRetrieveCredentialsNewPasswordModel
    {
        /// <summary>
        /// Password checking reports through a callback, while the change call returns a Task.
        /// </summary>
        void CheckNewPassword(CheckPwdDtos.Request request, Action<CheckPwdDtos.Response> OnPasswordChecked);

        /// <summary>
        /// The rememberMe flag travels with the change request, and the result is a success
        /// boolean.
        /// </summary>
        Task<bool> RecoverChangePassword(PasswordChangeDtos.Request request, bool rememberMe);
    }
}
