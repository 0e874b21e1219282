/*
 * Declares the new-password model: a password check that reports through a callback, and an
 * awaitable recover-and-change call returning a bool.
 */
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UserRegistrationCheckPwd;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP
{
    public interface IRetrieveCredentialsNewPasswordModel
    {
        void CheckNewPassword(Request request, Action<Response> OnPasswordChecked);
        /// <summary>
        /// The full name is needed because the bare Request already means the imported
        /// check-password DTO.
        /// </summary>
        Task<bool> RecoverChangePassword(GeneralPurposesUtils.Proxies.Dtos.Users.UserRecoverPasswordChange.Request request, bool rememberMe);
    }
}
