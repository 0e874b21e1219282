/*
 * Handles the email step of registration. Two fields track the email and its repeat, and the
 * continue button is enabled only when they match ignoring case and surrounding spaces and are not
 * blank. On continue, the standard type logs analytics and moves to the password screen. Social
 * types instead finish registration here: they send the tokens, email and a SHA-1 signature
 * through the password model, pass the autologin token to the view, store the completion info for
 * GetRegistrationCompletedInfo, log analytics and notify the view.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.Registration.InsertEmail.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Common.Utils;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SetEmail
{
    public class RegistrationSetEmailPresenter : IRegistrationSetEmailPresenter
    {
        /// <summary>
        /// Only the full constructor creates the model; the view-only constructor leaves it and all
        /// tokens unset.
        /// </summary>
        private IRegistrationSetPasswordModel model;
        private IRegistrationSetEmailView view;

        private string token;
        private string tokenOTP;
        private RegistrationTypeEnum registrationType;
        private RegistrationCompletedInfo registrationCompletedInfo;
        /// <summary>
        /// Chooses which analytics event DoRegistrationSocial logs.
        /// </summary>
        private bool isFromSocialLoginIcon;

        /// <summary>
        /// Both fields start as "" so CheckEmail can lower-case and trim them before the user edits
        /// either one.
        /// </summary>
        private string email = "";
        private string repeatedEmail = "";

        public RegistrationSetEmailPresenter(IRegistrationSetEmailView view, string token, string tokenOTP, string email, RegistrationTypeEnum registrationType, bool isFromSocialLoginIcon)
        {
            this.model = new RegistrationSetPasswordModel();
            this.view = view;
            this.email = email;
            this.token = token;
            this.tokenOTP = tokenOTP;
            this.registrationType = registrationType;
            this.isFromSocialLoginIcon = isFromSocialLoginIcon;
        }

        public RegistrationSetEmailPresenter(IRegistrationSetEmailView view)
        {
            this.view = view;
        }

        #region IRegistrationSetEmailPresenter implementation

        public void EmailValueChanged(string email)
        {
            this.email = email;
            CheckEmail();
        }

        public void RepeatMailValueChanged(string repeatedMail)
        {
            this.repeatedEmail = repeatedMail;
            CheckEmail();
        }

        #endregion

        private void CheckEmail()
        {
            bool checkNewEmail = email.ToLower().Trim() == repeatedEmail.ToLower().Trim() && !String.IsNullOrEmpty(email.Trim());
            view.EnableContinueButton(checkNewEmail);
        }

        #region IRegistrationSetEmailPresenter implementation

        public void OnViewReady()
        {
            view.EnableContinueButton(false);
            // Pre-fills the field when the constructor received an email; the continue button
            // still stays disabled until the repeat matches.
            if (!String.IsNullOrEmpty(email))
            {
                view.SetupEmail(email);
            }
        }

        public void ActionButtonContinue()
        {
            // Every type other than Standard goes to the social path.
            if (registrationType is RegistrationTypeEnum.Standard)
            {
                InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().RegStandardStep4();
                view.ContinueToSetPassword();
            }
            else
                DoRegistrationSocial();
        }

        #endregion

        async private void DoRegistrationSocial()
        {
            view.UpdateLoader(true);

            try
            {
                // Built from the fields as they are now, so the most recently typed email is
                // signed.
                string signature = GetSignatureSetPassword();

                var requestSocial = new Request(token, tokenOTP, email, signature);

                var response = await model.SetupNewPassword(requestSocial);
                // The autologin token reaches the view and the completion info is stored before
                // RegistrationSocialCompleted, so the view can read both when it reacts.
                view.UpdateTokenAutologin(response.TokenAutologin);

                registrationCompletedInfo = response.GetInfo();

                // Both events get the same social type string; only the event name differs.
                if (isFromSocialLoginIcon)
                    InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().LogStep5(registrationType.GetTypeSocial());
                else
                    InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().RegStep4(registrationType.GetTypeSocial());

                view.RegistrationSocialCompleted();
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                view.UpdateLoader(false);
            }
        }

        /// <summary>
        /// Hashes a fixed leading constant followed by token, tokenOTP and email, joined by commas;
        /// with token "t", OTP "o" and email "e", the text ends in "t,o,e". A null field adds
        /// nothing, but its comma stays.
        /// </summary>
        private string GetSignatureSetPassword()
        {
            return Utils.Cryptography.HashHelper.Sha1(",SIGNATURE_SECRET_PLACEHOLDER,"
                                                                + token + ","
                                                                + tokenOTP + ","
                                                                + email);
        }

        /// <summary>
        /// Null until a social registration succeeds; the standard path never sets it.
        /// </summary>
        public RegistrationCompletedInfo GetRegistrationCompletedInfo()
        {
            return registrationCompletedInfo;
        }
    }
}
