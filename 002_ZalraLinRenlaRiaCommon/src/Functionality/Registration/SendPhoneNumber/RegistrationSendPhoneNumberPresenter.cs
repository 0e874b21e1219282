/*
 * Drives the phone-number step of registration, both the standard path and the social paths. Typed
 * numbers are stored and checked to enable the send button. Social buttons hand control to the
 * social manager, which calls the *LoginCompleted methods back, and UpdateView then sets the
 * view's type and token. ActionButtonContinue stores the type, token and verifier, then sends the
 * matching verify request. Each path gives the reply's token and the type to the view, logs an
 * analytics step (except Apple), and then fetches the privacy URL, which GetPrivacyURL returns
 * once ShowPrivacyDocument fires.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Proxies;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationGetPrivacy;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumber.MVP;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumber
{
    public class RegistrationSendPhoneNumberPresenter : IRegistrationSendPhoneNumberPresenter, IRegistrationSocialManagerDelegate
    {
        private IRegistrationSendPhoneNumberModel model;
        private IRegistrationSendPhoneNumberView view;
        /// <summary>
        /// Supplied by the caller; it receives this presenter as the delegate and reports results
        /// through the completion methods below.
        /// </summary>
        private IRegistrationSocialManager registrationSocialManager;

        /// <summary>
        /// Last value from OnChangedPhoneNumber, used by every verify request; it stays null if the
        /// user never typed.
        /// </summary>
        private string phoneNumber;

        /// <summary>
        /// These three are copied by ActionButtonContinue so the registration methods read the
        /// values passed on the latest continue.
        /// </summary>
        private RegistrationTypeEnum registrationType;
        private string OAuthToken;
        private string OAuthVerifier;

        /// <summary>
        /// Null until a privacy fetch succeeds, and overwritten by each later fetch.
        /// </summary>
        private string stringPrivacyURL;

        public RegistrationSendPhoneNumberPresenter(IRegistrationSendPhoneNumberView view, IRegistrationSocialManager registrationSocialManager)
        {
            this.view = view;
            this.model = new RegistrationSendPhoneNumberModel();
            this.registrationSocialManager = registrationSocialManager;
        }
        
        #region IRegistrationSendPhoneNumberPresenter implementation

        /// <summary>
        /// The value is stored even when it is invalid; only the button state keeps an invalid
        /// number from being sent.
        /// </summary>
        public void OnChangedPhoneNumber(string phoneNumber)
        {
            this.phoneNumber = phoneNumber;
            bool enableSendButton = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            view.EnableSendButton(enableSendButton);
        }

        public void OnViewReady()
        {
            view.EnableSendButton(false);
        }

        public void OpenPrivacyDocument()
        {
            RetrievePrivacyAndChatURL();
        }
        #endregion

        /// <summary>
        /// Being async void, it returns to the caller at the first await, and the view learns that
        /// the URL is ready only through ShowPrivacyDocument.
        /// </summary>
        async private void RetrievePrivacyAndChatURL()
        {
            view.UpdateLoader(true);

            try
            {
                var response = await model.RegistrationGetPrivacyURL();

                // Stored before ShowPrivacyDocument so the view can read it through GetPrivacyURL
                // when it reacts.
                stringPrivacyURL = response.PrivacyURL;

                view.ShowPrivacyDocument();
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

        public void RegistrationSocialError(string error)
        {
            view.ShowSimpleAlert(error);
        }

        #region IRegistrationSocialManagerDelegate implementation

        /// <summary>
        /// Passes this presenter so the manager can call OnFacebookLoginCompleted or
        /// RegistrationSocialError.
        /// </summary>
        public void OnRegistrationSocialFacebook()
        {
            registrationSocialManager.DoSocialFacebookLogin(this);
        }

        public void OnRegistrationSocialApple()
        {
            registrationSocialManager.DoSocialAppleLogin(this);
        }

        public void OnRegistrationSocialGoogle()
        {
            registrationSocialManager.DoSocialGoogleLogin(this);
        }

        public void OnRegistrationSocialTwitter()
        {
            registrationSocialManager.DoSocialTwitterLogin(this);
        }

        public IRegistrationSendPhoneNumberView GetCurrentView() 
        {
            return view;
        }

        public void OnFacebookLoginCompleted(string OAuthToken)
        {
            UpdateView(RegistrationTypeEnum.Facebook, OAuthToken);
        }

        public void OnGoogleLoginCompleted(string OAuthToken)
        {
            UpdateView(RegistrationTypeEnum.Google, OAuthToken);
        }

        public void OnTwitterLoginCompleted(string OAuthToken, string OAuthVerifier)
        {
            UpdateView(RegistrationTypeEnum.Twitter, OAuthToken, OAuthVerifier);
        }

        /// <summary>
        /// Apple's identifier goes into the token slot, and no verifier is set.
        /// </summary>
        public void OnAppleLoginCompleted(string identifier)
        {
            UpdateView(RegistrationTypeEnum.Apple, identifier, null);
        }

        /// <summary>
        /// Type, layout and token are always sent in that order; SetOAuthVerifier is called only
        /// for a non-empty verifier, which in practice means Twitter.
        /// </summary>
        public void UpdateView(RegistrationTypeEnum type, string OAuthToken, string OAuthVerifier = null)
        {
            view.SetRegistrationType(type);
            view.UpdateViewFor(type);
            view.SetOAuthToken(OAuthToken);
            if (!String.IsNullOrEmpty(OAuthVerifier))
            {
                view.SetOAuthVerifier(OAuthVerifier);
            }
        }
        #endregion

        public string GetPrivacyURL()
        {
            return stringPrivacyURL;
        }

        /// <summary>
        /// The null-conditional makes this a no-op when there is no view.
        /// </summary>
        public void LoaderOnView(bool show)
        {
            view?.UpdateLoader(show);
        }

        /// <summary>
        /// Example: Twitter with token "t" and verifier "v" stores both and runs
        /// DoTwitterRegistration, which sends the phone number, "t" and "v". Any enum value not
        /// listed here does nothing.
        /// </summary>
        public void ActionButtonContinue(RegistrationTypeEnum registrationType, string OAuthToken, string OAuthVerifier)
        {
            this.registrationType = registrationType;
            this.OAuthToken = OAuthToken;
            this.OAuthVerifier = OAuthVerifier;
            switch (this.registrationType) {
                case RegistrationTypeEnum.Standard:
                    SendStandardVerifyCode();
                    break;
                case RegistrationTypeEnum.Facebook:
                    DoFacebookRegistration();
                    break;
                case RegistrationTypeEnum.Google:
                    DoGoogleRegistration();
                    break;
                case RegistrationTypeEnum.Twitter:
                    DoTwitterRegistration();
                    break;
                case RegistrationTypeEnum.Apple:
                    DoAppleRegistration();
                    break;
            }
        }

        /// <summary>
        /// Like the other paths, it reports errors through the view and does not throw to its
        /// caller.
        /// </summary>
        async public void SendStandardVerifyCode()
        {
            view.UpdateLoader(true);

            try
            {
                RequestStandard request = new RequestStandard(phoneNumber);

                var response = await model.RegistrationStandardVerifyNumber(request);

                // The view gets the server token first, then the type; analytics and the privacy
                // fetch follow only when the call succeeds.
                view.UpdateToken(response.Token);

                view.SetRegistrationType(RegistrationTypeEnum.Standard);
                InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().RegStandardStep1();
                // Not awaited, and it manages its own loader and error reporting.
                this.OpenPrivacyDocument();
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

        async private void DoFacebookRegistration()
        {
            view.UpdateLoader(true);

            try
            {
                // Uses the token stored by ActionButtonContinue, not a value from the view.
                RequestFacebook request = new RequestFacebook(phoneNumber, OAuthToken);

                var response = await model.RegistrationFacebookVerifyNumber(request);
                view.UpdateToken(response.Token);

                view.SetRegistrationType(RegistrationTypeEnum.Facebook);
                InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().RegFBStep1();
                this.OpenPrivacyDocument();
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

        async private void DoGoogleRegistration()
        {
            view.UpdateLoader(true);

            try
            {
                RequestGoogle request = new RequestGoogle(phoneNumber, OAuthToken);

                var response = await model.RegistrationGoogleVerifyNumber(request);
                view.UpdateToken(response.Token);

                view.SetRegistrationType(RegistrationTypeEnum.Google);
                InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().RegGoogleStep1();
                this.OpenPrivacyDocument();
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

        async private void DoAppleRegistration()
        {
            view.UpdateLoader(true);

            try
            {
                RequestApple request = new RequestApple(phoneNumber, OAuthToken);

                var response = await model.RegistrationAppleVerifyNumber(request);
                view.UpdateToken(response.Token);

                // This path logs no analytics step, unlike the other four.
                view.SetRegistrationType(RegistrationTypeEnum.Apple);
                view.UpdateLoader(false);
                this.OpenPrivacyDocument();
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

        async private void DoTwitterRegistration()
        {
            view.UpdateLoader(true);

            try
            {
                // Both Twitter values are needed; the verifier comes from ActionButtonContinue.
                RequestTwitter request = new RequestTwitter(phoneNumber, OAuthToken, OAuthVerifier);

                var response = await model.RegistrationTwitterVerifyNumber(request);
                view.UpdateToken(response.Token);

                view.SetRegistrationType(RegistrationTypeEnum.Twitter);
                InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().RegTWStep1();
                this.OpenPrivacyDocument();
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
    }
}
