/*
 * Drives the new-password screen. It keeps the latest password and repeat values; each password
 * edit requests a strength rating and rechecks the pair, while each repeat edit rechecks the pair
 * only. The set-password button is enabled only while the trimmed values match and are non-empty.
 * Submitting sends the password with the remember-me flag given at construction. On success it
 * records analytics, notifies the view and stores the remember-me preference. The loader is shown
 * around both operations.
 */
using System;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using RegistrationCompletedInfo = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration.RegistrationCompletedInfo;
using UserRecoverPasswordChange = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UserRecoverPasswordChange;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.UserRegistrationCheckPwd;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword
{
    public class RetrieveCredentialsNewPasswordPresenter : IRetrieveCredentialsNewPasswordPresenter
    {
        protected IRetrieveCredentialsNewPasswordView view;
        protected IRetrieveCredentialsNewPasswordModel model;

        protected string password = "";
        protected string repeatedPassword = "";
        protected bool rememberMe;

        public RetrieveCredentialsNewPasswordPresenter(IRetrieveCredentialsNewPasswordView view, bool rememberMe)
        {
            this.view = view;
            // The model is always the remote-backed implementation created here; it is not
            // injected.
            model = new RetrieveCredentialsNewPasswordModel();
            this.rememberMe = rememberMe;
        }

        /// <summary>
        /// Async void, so every exception is handled here and the loader is hidden in finally. A
        /// false result from the model produces no view call other than hiding the loader.
        /// </summary>
        public async void ActionButtonSetPassword()
        {
            view.OnUpdateLoader(true);
            try
            {
                var requestModel = UserRecoverPasswordChange.Request.Create(password);

                if (await model.RecoverChangePassword(requestModel, rememberMe))
                {
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RecCredStandardStep3();
                    view.ResendCredentialsSetPasswordOK();
                    // The preference is written only after the view has been told the password was
                    // set.
                    InterfacesResolver.Resolve<IPreferencesHandler>().Set("login_remember_me", true);
                }
            }
            catch (Exception ex)
            {
                view.ManageException(ex);
            }
            finally
            {
                view.OnUpdateLoader(false);
            }
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }

        /// <summary>
        /// The button starts disabled because both fields are empty at first.
        /// </summary>
        public void OnViewReady()
        {
            view.EnableSetPasswordButton(false);
        }

        public void PasswordValueChanged(string password)
        {
            this.password = password;
            EvaluateStrenghtPassword();
            CheckPasswords();
        }

        public void RepeatPasswordValueChanged(string repeatedPassword)
        {
            this.repeatedPassword = repeatedPassword;
            CheckPasswords();
        }

        /// <summary>
        /// CheckNewPassword returns as soon as the request starts. The finally block therefore
        /// hides the loader before any rating arrives, and UpdatePasswordStrenght hides it again
        /// when the callback fires. The catch sees only exceptions thrown synchronously.
        /// </summary>
        async void EvaluateStrenghtPassword()
        {
            var requestModel = Request.Create(password);

            try
            {
                view.OnUpdateLoader(true);
                model.CheckNewPassword(requestModel, UpdatePasswordStrenght);
            }
            catch (Exception ex)
            {
                view.ManageException(ex);
            }
            finally
            {
                view.OnUpdateLoader(false);
            }
        }

        protected void UpdatePasswordStrenght(Response response)
        {
            view.UpdatePasswordSecurityLevel(GetEnumValue(response.Strength));
            view.OnUpdateLoader(false);
        }

        protected void CheckPasswords()
        {
            // Whitespace around either value is ignored. For example, "abc " and " abc" both trim
            // to "abc" and enable the button, while "   " and "" both trim to empty and keep it
            // disabled.
            var passwordsOK = (password.Trim() == repeatedPassword.Trim()) && !string.IsNullOrEmpty(password.Trim());
            view.EnableSetPasswordButton(passwordsOK);
        }

        /// <summary>
        /// Values 0 to 3 map in ascending order. Any other integer, such as -1 or 7, maps to
        /// VeryStrong.
        /// </summary>
        protected PasswordStrength GetEnumValue(int intStrenghtValue)
        {
            switch (intStrenghtValue)
            {
                case 0:
                    return PasswordStrength.VeryWeak;
                case 1:
                    return PasswordStrength.Weak;
                case 2:
                    return PasswordStrength.Normal;
                case 3:
                    return PasswordStrength.Strong;
                default:
                    return PasswordStrength.VeryStrong;
            }
        }

        public RegistrationCompletedInfo GetRegistrationCompletedInfo()
        {
            // This presenter never produces registration info.
            return null;
        }
    }
}
