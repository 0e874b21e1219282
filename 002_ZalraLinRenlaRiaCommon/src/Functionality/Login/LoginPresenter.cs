/*
 * Runs the login screen on top of the autologin presenter. OnReady copies a stored preference flag
 * into the view, runs the base readiness, checks connectivity, then lets the view handle a
 * deeplink. The login button checks connectivity and then that both fields are non-blank. It logs
 * in with the trimmed values and saves the form. It then goes either to password recovery or to
 * the biometrics dialog.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Login.MVP;
using ZalraLin.RenlaRia.Common.Managers;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Functionality.Login
{
    public class LoginPresenter : Autologin.AutologinPresenter, ILoginPresenter
    {
        /// <summary>
        /// Kept typed as ILoginView so the login-specific members are reachable.
        /// </summary>
        ILoginView view;

        public LoginPresenter(ILoginView loginView) : base(loginView)
        {
            view = loginView;
        }

        public override async Task OnReady()
        {
            try
            {
                Boolean visibilityLabel = preferencesHandler.GetBoolean("label_litelogin_in_loginpage", false);
                view.visibilityLabelAppSemplified = visibilityLabel;

                await base.OnReady();
                if (!ConnectivityUtils.IsInternetConnectionAvailable())
                {
                    // Caught by the catch just below; any other exception from the base propagates
                    // to the caller.
                    throw new NoConnectionException();
                }

                view.HandleDeeplink();
            }
            catch (NoConnectionException ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
            }
        }

        async Task ILoginPresenter.OnLoginButtonClicked()
        {
            try
            {
                // Connectivity is checked before field validation, so when offline the connection
                // error wins over missing-field messages.
                if (!ConnectivityUtils.IsInternetConnectionAvailable())
                {
                    throw new NoConnectionException();
                }

                // Blank or whitespace-only input shows the mandatory-field message and returns
                // before the loader is shown.
                if (string.IsNullOrWhiteSpace(view.usernameForm))
                {
                    alertHandler.ShowApiInfo(view.errorUsernameMandatory);
                    return;
                }

                if (string.IsNullOrWhiteSpace(view.passwordForm))
                {
                    alertHandler.ShowApiInfo(view.errorPasswordMandatory);
                    return;
                }

                view.ShowProgressLoader(true);

                try
                {
                    // Both fields are trimmed; the checks above guarantee neither is null here.
                    var loginResult = await AuthLogic.Instance.ExecuteLogin(view.usernameForm.Trim(), view.passwordForm.Trim());
                    view.CallSaveForm(loginResult);

                    if (loginResult.ChangePasswordRequired)
                    {
                        // Remember-me is cleared before the forced password change.
                        preferencesHandler.Set("login_remember_me", false);
                        view.GoToPasswordRecoveryView();
                    }
                    else
                    {
                        await view.ShowBiometricsDialog();
                    }
                }
                catch (Exception ex)
                {
                    // After a failed login the label flag is reapplied from preferences, as in
                    // OnReady.
                    Boolean visibilityLabel = preferencesHandler.GetBoolean("label_litelogin_in_loginpage", false);
                    view.visibilityLabelAppSemplified = visibilityLabel;
                     ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
                }
                finally
                {
                    view.ShowProgressLoader(false);
                }
            }
            catch (NoConnectionException ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex, null, true);
            }
        }

        async Task ILoginPresenter.OnButtonLongPressed()
        {
        }
    }
}
