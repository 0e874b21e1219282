/*
 * Completes a standard registration by submitting the token, OTP token, email and the password
 * held by the base new-password presenter, signed with a SHA-1 hash. On success it stores the
 * autologin token on the view, keeps the completion info for later retrieval, logs analytics and
 * tells the view, while any failure goes to the view's exception handler.
 */
using System;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Cryptography;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword
{
	public class RegistrationSetPasswordPresenter : RetrieveCredentialsNewPasswordPresenter, IRetrieveCredentialsNewPasswordPresenter
    {
        private IRegistrationSetPasswordModel model;
        private string token, tokenOTP, email;
        private RegistrationCompletedInfo registrationCompletedInfo;


        public RegistrationSetPasswordPresenter(IRetrieveCredentialsNewPasswordView view, bool rememberMe, string token, string tokenOTP, string email) : base(view, rememberMe)
        {
            this.model = new RegistrationSetPasswordModel();
            this.token = token;
            this.email = email;
            this.tokenOTP = tokenOTP;
        }

		/// <summary>
		/// Async void, so the try/catch is the only error path, and the finally clears the loader
		/// whether the request succeeds or fails.
		/// </summary>
		public async void ActionButtonSetPassword()
		{
			view.OnUpdateLoader(true);

			try
			{
                string signature = GetSignatureSetPassword();
                // `this.password` is inherited from the base presenter and must already be set
                // before this action runs.
                Request request = new Request(token, tokenOTP, email, this.password, signature);
                Response response = await this.model.SetupNewPassword(request);
                view.UpdateTokenAutologin(response.TokenAutologin);
                // Stored so `GetRegistrationCompletedInfo` can return it after the view is
                // notified.
                this.registrationCompletedInfo = response.GetInfo();

                InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep5();
                this.view.ResendCredentialsSetPasswordOK();
			}
			catch (Exception e)
			{
				this.view.ManageException(e);
			}
			finally
			{
				view.OnUpdateLoader(false);
			}
        }

        /// <summary>
        /// Hashes ",key,token,tokenOTP,email,password" with SHA-1, which is the email step's layout
        /// with the password added as a fifth field.
        /// </summary>
        private string GetSignatureSetPassword()
        {
            string key = "YOUR_SIGNATURE_KEY";
            string cleartext = string.Format(",{0},{1},{2},{3},{4}", key, token, tokenOTP, email, password);

            return HashHelper.Sha1(cleartext);
        }

        /// <summary>
        /// Null until `ActionButtonSetPassword` has succeeded.
        /// </summary>
        public RegistrationCompletedInfo GetRegistrationCompletedInfo()
        {
            return this.registrationCompletedInfo;
        }
    }
}
