/*
 * Provides the server calls behind the new-password screen: a password-strength check delivered
 * through a callback, and the password change itself. CheckNewPassword returns at once and cancels
 * the previous check's source, so a check still pending when the next one starts does not reach
 * the callback. RecoverChangePassword hands the change to UserInfoLogic and turns any failure into
 * false after reporting it to ExceptionProvider. RemoteDataService and the cancellation source are
 * protected for subclasses such as RegistrationSetPasswordModel.
 */
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using System.Threading;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using UserRegistrationCheckPwdRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Request;
using UserRegistrationCheckPwdResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Response;
using UserRecoverPasswordChangeRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRecoverPasswordChange.Request;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword
{
    public class RetrieveCredentialsNewPasswordModel : IRetrieveCredentialsNewPasswordModel
    {
        /// <summary>
        /// Source for the check in flight. It is null before the first check and after a
        /// continuation that ran to its end.
        /// </summary>
        protected CancellationTokenSource cancellationToken;

        public RetrieveCredentialsNewPasswordModel()
        {
            
        }

        protected IRenlaRiaServices RemoteDataService
        {
            get
            {
                return InterfacesResolver.Resolve<IRenlaRiaServices>();
            }
        }


        public void CheckNewPassword(UserRegistrationCheckPwdRequest request, Action<UserRegistrationCheckPwdResponse> OnPasswordChecked)
        {
            try
            {
                // Cancelling the previous source stops that source's continuation from starting if
                // it has not begun yet, because ContinueWith received that source's token.
                if (cancellationToken != null)
                {
                    cancellationToken.Cancel();

                }
                cancellationToken = new CancellationTokenSource();
                _ = RemoteDataService.RegistrationCheckPwd(request).ContinueWith(args =>
                {
                    try
                    {
                        // args.Result throws when the service task faulted; the catch below then
                        // sends the error to ExceptionProvider instead of the callback. A null
                        // result skips the callback.
                        if (args.Result != null)
                        {
                            if (!cancellationToken.Token.IsCancellationRequested)
                            {
                                OnPasswordChecked.Invoke(args.Result);
                            }
                            else
                            {
                                return;
                            }
                        }

                        cancellationToken = null;
                    }
                    catch (Exception ex)
                    {
                        ExceptionProvider.Instance.ProcessServerExpection(ex);
                    }

                }, cancellationToken.Token);



            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            }
        }


        /// <summary>
        /// Returns true only when UserInfoLogic reports a successful change. A false result, or any
        /// exception (which is reported to ExceptionProvider first), gives false.
        /// </summary>
        public async Task<bool> RecoverChangePassword(UserRecoverPasswordChangeRequest request, bool rememberMe)
        {
            try
            {
                if (await UserInfoLogic.Instance.RetrieveCredentialsPasswordChange(request.Password, rememberMe))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            }

            return false;
        }
    }
}
