/*
 * Implements the new-password model against the remote services. The strength check runs as a
 * continuation on the RegistrationCheckPwd task and delivers its result through a callback, so the
 * method returns before any result exists. Changing the password goes through UserInfoLogic with
 * only the new password and the remember-me flag.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using UserRecoverPasswordChange = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UserRecoverPasswordChange;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UserRegistrationCheckPwd;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword
{
    public class RetrieveCredentialsNewPasswordModel : IRetrieveCredentialsNewPasswordModel
    {
        /// <summary>
        /// This is shared between successive strength checks. Starting a new check cancels the
        /// previous source, so an older result that has not yet been delivered is dropped.
        /// </summary>
        protected CancellationTokenSource cancellationToken;

        public RetrieveCredentialsNewPasswordModel()
        {
        }

        /// <summary>
        /// The service is resolved again on every access, not cached.
        /// </summary>
        protected IRenlaRiaServices RemoteDataService => InterfacesResolver.Resolve<IRenlaRiaServices>();

        public void CheckNewPassword(Request request, Action<Response> OnPasswordChecked)
        {
            try
            {
                if (cancellationToken != null)
                    cancellationToken.Cancel();

                cancellationToken = new CancellationTokenSource();

                // The continuation gets the new token. If that token is cancelled before the
                // service task finishes, the continuation does not run at all. Exceptions thrown
                // inside it fault only the continuation task and never reach this method's catch.
                RemoteDataService.RegistrationCheckPwd(request).ContinueWith(arg =>
                {
                    try
                    {
                        // A null result skips the callback but still clears the field below.
                        if (arg.Result != null)
                        {
                            // This second check covers a cancellation that arrives after the
                            // continuation has already started.
                            if (cancellationToken.Token.IsCancellationRequested)
                                return;

                            OnPasswordChecked.Invoke(arg.Result);
                        }
                        // After this, the next call has no earlier source to cancel. An early
                        // return on cancellation leaves the field as it is.
                        cancellationToken = null;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }, cancellationToken.Token);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<bool> RecoverChangePassword(UserRecoverPasswordChange.Request request, bool rememberMe)
        {
            try
            {
                // The method returns true only when UserInfoLogic reports success; any other
                // outcome falls through to false.
                if (await UserInfoLogic.Instance.RetrieveCredentialsPasswordChange(request.Password,rememberMe))
                    return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return false;
        }
    }
}
