/*
 * Drives a phone-number registration screen. Phone number edits enable the send button only while
 * the number passes validation, and the continue action picks one of four verify routes by
 * registration type. Social logins go through the social manager, whose completion callbacks give
 * the view the chosen type and OAuth token, plus the verifier for Twitter. ActionButtonContinue
 * takes the type, token and verifier as arguments and stores them. Each verify route shows the
 * loader, sends the stored phone number with any token to the model, passes the returned token to
 * the view and logs an analytics step. It then fetches the privacy URL and asks the view to show
 * it, and sends any failure to the view's ManageException.
 */
using System;

using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumber.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Users.RegistrationVerifyNumber;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumber
{
    public class RegistrationSendPhoneNumberPresenter : IRegistrationSendPhoneNumberPresenter, IRegistrationSocialManagerDelegate
    {
        /// <summary>
        /// The model is created here as the concrete class, not passed in, so the presenter always
        /// talks to RegistrationSendPhoneNumberModel.
        /// </summary>
        IRegistrationSendPhoneNumberModel model;

        IRegistrationSendPhoneNumberView view;
        IRegistrationSocialManager registrationSocialManager;
     
        /// <summary>
        /// Holds the last value from OnChangedPhoneNumber and is read by all four verify routes; it
        /// stays null if no edit has been reported.
        /// </summary>
        string phoneNumber;
        RegistrationType registrationType;
        string OAuthToken;
        string OAuthVerifier;
        /// <summary>
        /// Null until a privacy request succeeds; GetPrivacyURL returns it.
        /// </summary>
        string stringPrivacyURL;

        public RegistrationSendPhoneNumberPresenter(IRegistrationSendPhoneNumberView view, IRegistrationSocialManager registrationSocialManager)
        {
            this.view = view;
            model = new RegistrationSendPhoneNumberModel();
            this.registrationSocialManager = registrationSocialManager;

        }

        public void OnChangedPhoneNumber(string phoneNumber)
        {
            this.phoneNumber = phoneNumber;
            // The check runs again on every reported change, so the button follows the current
            // text, for example turning off again when a valid number is edited into an invalid
            // one.
            bool enableContinue = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            view.EnableSendButton(enableContinue);
        }

        public void OnViewReady()
        {
            // The button starts disabled and is only enabled once OnChangedPhoneNumber sees a
            // valid number.
            view.EnableSendButton(false);
        }

        public void OpenPrivacyDocument()
        {
            RetrievePrivacyURL();
        }

        /// <summary>
        /// Being async void, callers cannot await it: OpenPrivacyDocument returns before the URL
        /// arrives, and errors are handled here instead of reaching the caller.
        /// </summary>
        async void RetrievePrivacyURL()
        {
            view.OnUpdateLoader(true);
            try
            {
                var response = await model.RegistrationGetPrivacyURL();
                // Stored before ShowPrivacyDocument so that the view can read the new value
                // through GetPrivacyURL while showing the document.
                stringPrivacyURL = response.PrivacyURL;
                view.OnUpdateLoader(false);
                view.ShowPrivacyDocument();
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                // Hides the loader on the failure path too; on success this repeats the hide done
                // above.
                view.OnUpdateLoader(false);
            }
        }

        #region IRegistrationSocialManagerDelegate implementation

        /// <summary>
        /// Errors reported by the social manager are shown as a plain alert, with no state change.
        /// </summary>
        public void RegistrationSocialError(string error)
        {
            view.ShowSimpleAlert(error);
        }

        public void OnRegistrationSocialFacebook()
        {
            // Passes the presenter itself, which implements the login completion callbacks below.
            registrationSocialManager.DoSocialFacebookLogin(this);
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
            return this.view;
        }

        #endregion

        #region ISocialLoginInterface implementation

        /// <summary>
        /// No server call happens here: the view only switches to this registration type and
        /// receives the token. The presenter's own type and token fields change only when
        /// ActionButtonContinue is called.
        /// </summary>
        public void OnFacebookLoginCompleted(string OAuthToken)
        {
            view.SetRegistrationType(RegistrationType.Facebook);
            view.UpdateViewFor(RegistrationType.Facebook);
            view.SetOAuthToken(OAuthToken);
        }

        public void OnGoogleLoginCompleted(string OAuthToken)
        {
            view.SetRegistrationType(RegistrationType.Google);
            view.UpdateViewFor(RegistrationType.Google);

            view.SetOAuthToken(OAuthToken);
        }

        public void OnTwitterLoginCompleted(string OAuthToken, string OAuthVerifier)
        {
            view.SetRegistrationType(RegistrationType.Twitter);
            view.UpdateViewFor(RegistrationType.Twitter);

            view.SetOAuthToken(OAuthToken);
            view.SetOAuthVerifier(OAuthVerifier);
        }

        #endregion

        public string GetPrivacyURL()
        {
            return stringPrivacyURL;
        }

        public void LoaderOnView(bool show)
        {
            view.OnUpdateLoader(show);
        }  

        /// <summary>
        /// The arguments are copied into fields because the route methods read the fields, not
        /// parameters. Each call overwrites the previous values. A type not listed in the switch
        /// matches no case, and nothing is sent.
        /// </summary>
        public void ActionButtonContinue(RegistrationType registrationType, string OAuthToken, string OAuthVerifier)
        {
            this.registrationType = registrationType;
            this.OAuthToken = OAuthToken;
            this.OAuthVerifier = OAuthVerifier;

            switch (this.registrationType)
            {
                case RegistrationType.Standard:
                    SendStandardVerifyCode();
                    break;
                case RegistrationType.Facebook:
                    DoFacebookRegistration();
                    break;
                case RegistrationType.Google:
                    DoGoogleRegistration();
                    break;
                case RegistrationType.Twitter:
                    DoTwitterRegistration();
                    break;
            }
        }

        /// <summary>
        /// Public, unlike the social routes; it sends only the stored phone number, with no OAuth
        /// data.
        /// </summary>
        public async void SendStandardVerifyCode()
        {
            view.OnUpdateLoader(true);
            try
            {
                var request = new RequestStandard(phoneNumber);
                var response = await model.RegistrationStandardVerifyNumber(request);

                // The token returned by the server is handed to the view, and the type is set
                // again to match the route that succeeded.
                view.UpdateToken(response.Token);
                view.SetRegistrationType(RegistrationType.Standard);

                // The analytics step is logged only after the verify call returns without error.
                InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep1();

                view.OnUpdateLoader(false);
                // A successful verification leads straight into fetching and showing the privacy
                // document.
                OpenPrivacyDocument();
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

        async void DoFacebookRegistration()
        {
            view.OnUpdateLoader(true);

            try
            {
                // Uses the phone number from the last edit and the OAuthToken stored by
                // ActionButtonContinue.
                var request = new RequestFacebook(phoneNumber, OAuthToken);
                var response = await model.RegistrationFacebookVerifyNumber(request);
                view.UpdateToken(response.Token);
                view.SetRegistrationType(RegistrationType.Facebook);

                InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep1();

                view.OnUpdateLoader(false);
                OpenPrivacyDocument();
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

        async void DoGoogleRegistration()
        {
            view.OnUpdateLoader(true);

            try
            {
                var request = new RequestGoogle(phoneNumber, OAuthToken);
                var response = await model.RegistrationGoogleVerifyNumber(request);
                view.UpdateToken(response.Token);
                view.SetRegistrationType(RegistrationType.Google);

                InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep1();

                view.OnUpdateLoader(false);
                OpenPrivacyDocument();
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

        async void DoTwitterRegistration()
        {
            view.OnUpdateLoader(true);

            try
            {
                // Twitter is the only route that also sends the OAuth verifier.
                var request = new RequestTwitter(phoneNumber, OAuthToken, OAuthVerifier);
                var response = await model.RegistrationTwitterVerifyNumber(request);
                view.UpdateToken(response.Token);
                view.SetRegistrationType(RegistrationType.Twitter);

                InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep1();

                view.OnUpdateLoader(false);
                OpenPrivacyDocument();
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
    }
}
