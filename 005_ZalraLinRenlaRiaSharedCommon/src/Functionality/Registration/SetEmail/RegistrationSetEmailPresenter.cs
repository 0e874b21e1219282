/*
 * Drives the registration step where the user enters an email and repeats it, keeping the view's
 * continue button enabled only while both entries match and are non-empty. On continue, a standard
 * registration hands off to the password step, while a social registration is submitted straight
 * away with a signed request. The social path shows a loader, stores the autologin token on the
 * view, keeps the returned completion info for `GetRegistrationCompletedInfo`, logs an analytics
 * event for the provider and source, and reports success or the exception to the view.
 */
using System;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.InsertEmail.MVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetPassword.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Cryptography;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SetEmail
{
    public class RegistrationSetEmailPresenter : IRegistrationSetEmailPresenter
	{

		/// <summary>
		/// Typed as the set-password model because the social path registers through the same
		/// `SetupNewPassword` call.
		/// </summary>
		private IRegistrationSetPasswordModel model;
		private IRegistrationSetEmailView view;
		private String token, tokenOTP;
		/// <summary>
		/// Both start empty so `CheckEmail` can trim and lower-case them before the user types
		/// anything.
		/// </summary>
		private String email = "", repeatedEmail = "";
		private RegistrationType registrationType;
		private RegistrationCompletedInfo registrationCompletedInfo;
		private bool isFromSocialLoginIcon;

		public RegistrationSetEmailPresenter(IRegistrationSetEmailView view, String token, String tokenOTP, String email, RegistrationType registrationType, bool isFromSocialLoginIcon)
		{
			this.model = new RegistrationSetPasswordModel();
			this.view = view;
            this.email = email;
			this.token = token;
			this.tokenOTP = tokenOTP;
			this.registrationType = registrationType;
			this.isFromSocialLoginIcon = isFromSocialLoginIcon;
		}

		/// <summary>
		/// Sets only the view, so the model, tokens and registration type keep their default
		/// values.
		/// </summary>
		public RegistrationSetEmailPresenter(IRegistrationSetEmailView view)
		{
			this.view = view;
		}

		public void EmailValueChanged(String email)
		{
			this.email = email;
			CheckEmail();
		}

		public void RepeatMailValueChanged(String repeatedMail)
		{
			this.repeatedEmail = repeatedMail;
			CheckEmail();
		}

		private void CheckEmail()
		{
			bool enableButton = this.email.ToLower().Trim() == this.repeatedEmail.ToLower().Trim() && !String.IsNullOrEmpty(this.email.Trim());
			this.view.EnableContinueButton(enableButton);
		}

		public void OnViewReady()
		{
			// The button starts disabled even when an email is prefilled, because the repeated
			// entry is still empty.
			this.view.EnableContinueButton(false);
            if (!String.IsNullOrEmpty(this.email))
			{
				this.view.SetupEmail(this.email);
			}
		}

		public void ActionButtonContinue()
		{
			// Only `Normal` goes on to the password screen, and every other registration type
			// registers here without a password.
			if (RegistrationType.Normal == this.registrationType)
			{
                InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep4();
				this.view.ContinueToSetPassword();
			}
			else
			{
                DoRegistrationSocial();
			}
		}

        /// <summary>
        /// The method is async void, so the catch is the only place failures surface, and the
        /// finally hides the loader on both success and failure.
        /// </summary>
        private async void DoRegistrationSocial()
        {
            view.OnUpdateLoader(true);

            try
            {
                string signature = GetSignatureSetPassword();
                Request request = new Request(token, tokenOTP, email, signature);
                Response response = await this.model.SetupNewPassword(request);
                // The token is handed to the view before analytics runs and before completion is
                // reported.
                view.UpdateTokenAutologin(response.TokenAutologin);
                this.registrationCompletedInfo = response.GetInfo();

                // Facebook, Twitter and Google each log a login step 5 event when started from a
                // social login icon and a registration step 4 event otherwise; any other type logs
                // nothing.
                if (registrationType.Equals(RegistrationType.Facebook))
                {
                    if (isFromSocialLoginIcon)
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogFBStep5();
                    }
                    else
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep4();
                    }
                }
                if (registrationType.Equals(RegistrationType.Twitter))
                {
                    if (isFromSocialLoginIcon)
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogTWStep5();
                    }
                    else
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep4();
                    }
                }
                if (registrationType.Equals(RegistrationType.Google))
                {
                    if (isFromSocialLoginIcon)
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogGoogleStep5();
                    }
                    else
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep4();
                    }
                }

                view.RegistrationSocialCompleted();
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                view.OnUpdateLoader(false);
            }
        }

        /// <summary>
        /// Builds ",key,token,tokenOTP,email" in that order and returns its SHA-1 hash, so the
        /// fields and their order must match what the service recomputes.
        /// </summary>
        private string GetSignatureSetPassword()
        {
            string key = "YOUR_SIGNATURE_KEY";
            string cleartext = string.Format(",{0},{1},{2},{3}", key, token, tokenOTP, email);

            return HashHelper.Sha1(cleartext);
        }

        /// <summary>
        /// Returns null until a social registration has completed successfully.
        /// </summary>
        public RegistrationCompletedInfo GetRegistrationCompletedInfo()
        {
            return this.registrationCompletedInfo;
        }
    }
}
