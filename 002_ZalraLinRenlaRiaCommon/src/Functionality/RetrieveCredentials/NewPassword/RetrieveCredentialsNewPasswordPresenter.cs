/*
 * Runs the new-password screen of credential recovery and is the base of the registration
 * set-password presenter. As the user types, PasswordValueChanged stores the password, asks the
 * model for a strength rating and re-checks whether both fields match. RepeatPasswordValueChanged
 * only re-checks the match. The set-password button stays disabled from OnViewReady until the
 * trimmed fields are equal and non-empty, and ActionButtonSetPassword sends the untrimmed password
 * to RecoverChangePassword.
 */
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.IO;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Users;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using UserRegistrationCheckPwdRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Request;
using UserRegistrationCheckPwdResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRegistrationCheckPwd.Response;
using UserRecoverPasswordChangeRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.UserRecoverPasswordChange.Request;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword
{
    public class RetrieveCredentialsNewPasswordPresenter : BaseLoginPresenter<IRetrieveCredentialsNewPasswordView>, IRetrieveCredentialsNewPasswordPresenter
    {
        protected IRetrieveCredentialsNewPasswordModel caz;

        /// <summary>
        /// These start empty rather than null so CheckPasswords can trim them before either field
        /// has changed.
        /// </summary>
        protected string password = "";
        protected string repeatedPassword = "";
        protected bool rememberMe;

        public RetrieveCredentialsNewPasswordPresenter(IRetrieveCredentialsNewPasswordView view, bool rememberMe) : base(view)
        {
            this.caz = new RetrieveCredentialsNewPasswordModel();
            this.rememberMe = rememberMe;
        }

        public virtual async Task ActionButtonSetPassword()
        {
            cnl.UpdateLoader(true);

            try
            {
                UserRecoverPasswordChangeRequest request = UserRecoverPasswordChangeRequest.Create(this.password);

                // A false result skips the analytics event, the success message and the preference
                // write; no error is raised here for it.
                if (await caz.RecoverChangePassword(request, rememberMe))
                {
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RecCredStandardStep3();

                    cnl.ResendCredentialsSetPasswordOK();
                    // Stores true under login_remember_me, whatever rememberMe was passed to the
                    // constructor, and only after a successful change.
                    InterfacesResolver.Resolve<IPreferencesHandler>().Set("login_remember_me", true);
                }
            }
            catch (Exception ex)
            {
                cnl.ManageException(ex);
            }
            finally
            {               
                cnl.UpdateLoader(false);
            }
        }

        public void ActionOpenAssistance()
        {
            cnl.OpenAssistance();
        }

        public void OnViewReady()
        {                      
            cnl.EnableSetPasswordButton(false);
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
        /// CheckNewPassword returns before the server answers, so the finally switches the loader
        /// off right away. UpdatePasswordStrenght switches it off again when a result arrives.
        /// </summary>
        private void EvaluateStrenghtPassword()
        {
            UserRegistrationCheckPwdRequest request = UserRegistrationCheckPwdRequest.Create(this.password);
            try
            {
                cnl.UpdateLoader(true);
                this.caz.CheckNewPassword(request, UpdatePasswordStrenght);
            }
            catch (Exception ex)
            {
                cnl.ManageException(ex);
            }
            finally
            {
                cnl.UpdateLoader(false);
            }

        }

        protected void UpdatePasswordStrenght(UserRegistrationCheckPwdResponse response)
        {
            cnl.UpdatePasswordSecurityLevel(this.GetEnumValue(response.Strength));
            cnl.UpdateLoader(false);

        }
        protected void CheckPasswords()
        {
            // Compares trimmed values, so "abc " and "abc" enable the button, while a password
            // made only of spaces keeps it disabled.
            bool isValid = this.password.Trim() == this.repeatedPassword.Trim() && !string.IsNullOrEmpty(this.password.Trim());
            cnl.EnableSetPasswordButton(isValid);
        }

        /// <summary>
        /// Maps 0 through 3 to VeryWeak through Strong. Every other value, including 4, any larger
        /// number and any negative, becomes VeryStrong.
        /// </summary>
        protected PasswordStrengthEnum GetEnumValue(int intStrenghtValue)
        {
            switch (intStrenghtValue)
            {
                case 0:
                    return PasswordStrengthEnum.VeryWeak;
                case 1:
                    return PasswordStrengthEnum.Weak;
                case 2:
                    return PasswordStrengthEnum.Normal;
                case 3:
                    return PasswordStrengthEnum.Strong;
                default:
                    return PasswordStrengthEnum.VeryStrong;
            }
        }

        /// <summary>
        /// Always null here; RegistrationSetPasswordPresenter declares its own method that returns
        /// the stored registration info.
        /// </summary>
        public Proxies.Dtos.Registration.RegistrationDoRegistration.RegistrationCompletedInfo GetRegistrationCompletedInfo()
        {
            return null;
        }

        /// <summary>
        /// The BaseLoginPresenter lifecycle hooks do nothing on this screen.
        /// </summary>
        public async override Task OnReady()
        {
            
        }

        public override void OnFinish()
        {
            
        }
    }

}
