/*
 * Drives the phone-number screen of the social login flow. The view first supplies the token and
 * social type, then calls OnViewReady, which disables the send button and logs a step-2 analytics
 * event for the social network. Each phone edit re-validates the number and toggles the button.
 * ActionButtonContinue sends the number with the token, then moves either to the OTP screen or to
 * a privacy-URL fetch. That fetch stores the URL so that GetPrivacyURL can return it once the
 * privacy document is shown.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class SocialSendPhoneNoRegistrationPresenter : ISocialSendPhoneNoRegistrationPresenter
    {

        ISocialSendPhoneNoRegistrationModel model;

        ISocialSendPhoneNoRegistrationView view;


        string token;
        string phoneNumber;
        string stringPrivacyURL;
        string socialType;
        public SocialSendPhoneNoRegistrationPresenter(ISocialSendPhoneNoRegistrationView view)
        {
            this.view = view;
            // The model is always the concrete class, so only the view comes from outside.
            model = new SocialSendPhoneNoRegistrationModel();
        }

        public void SetToken(string token)
        {
            this.token = token;
        }



        /// <summary>
        /// This must be called before OnViewReady, or no analytics event is logged.
        /// </summary>
        public void SetSocialType(string socialType)
        {
            this.socialType = socialType;
        }

        public async Task ActionButtonContinue(string phoneNumber)
        {
            view.OnUpdateLoader(true);
            try
            {

                // The request uses the phoneNumber argument, not the field set by
                // OnChangedPhoneNumber.
                var request = new Request(phoneNumber, token);
                var response = await model.ControlNumber(request);

                EvaluateResponse(response);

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

        public void OnViewReady()
        {

            view.EnableSendButton(false);

            // Matching is case-sensitive. A null or any other value logs nothing and only leaves
            // the button disabled.
            switch (socialType)
            {
                case "facebook":
                    InterfacesResolver.Resolve<IAnalyticsHandler>().LogFBStep2();
                    break;
                case "google":
                    InterfacesResolver.Resolve<IAnalyticsHandler>().LogGoogleStep2();
                    break;
                case "twitter":
                    InterfacesResolver.Resolve<IAnalyticsHandler>().LogTWStep2();
                    break;
            }

        }

        public void OnChangedPhoneNumber(string phoneNumber)
        {
            this.phoneNumber = phoneNumber;
            // The button's state follows the validator on every edit, so clearing the field
            // disables it again.
            var isValid = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            view.EnableSendButton(isValid);

        }



        /// <summary>
        /// Returns null until RetrievePrivacyURL has finished successfully at least once.
        /// </summary>
        public string GetPrivacyURL()
        {
            return stringPrivacyURL;
        }

        /// <summary>
        /// This is async void and EvaluateResponse does not await it. ActionButtonContinue
        /// therefore returns, and its finally hides the loader, while this fetch may still be
        /// running. For that reason the fetch raises and clears its own loader and handles its own
        /// exceptions.
        /// </summary>
        private async void RetrievePrivacyURL()
        {
            view.OnUpdateLoader(true);
            try
            {
                var response = await model.RegistrationGetPrivacyURL();
                stringPrivacyURL = response.PrivacyURL;
                // The loader is hidden before the document opens, so the document is not covered
                // by it. The finally block hiding it again has no further effect.
                view.OnUpdateLoader(false);
                view.ShowPrivacyDocument();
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

        /// <summary>
        /// Find wich is the next UI step.
        /// </summary>
        private void EvaluateResponse(Response response)
        {
            // When GoToLogin is true, the flow moves to the OTP step. Otherwise it stays here and
            // shows the privacy document.
            if (response.GoToLogin)
            {
                view.ShowViewSendOtp();
            }
            else
            {
                RetrievePrivacyURL();
            }

        }

        /// <summary>
        /// Uses its parameter rather than the stored socialType field. For example, "google" maps
        /// to Google, while null, "Google" or any unknown text falls back to Standard.
        /// </summary>
        public RegistrationType GetSocialType(string socialType)
        {

            RegistrationType type = RegistrationType.Standard;
            if (socialType != null)
            {
                switch (socialType)
                {
                    case "facebook":

                        type = RegistrationType.Facebook;
                        break;
                    case "google":
                        type = RegistrationType.Google;
                        break;
                    case "twitter":
                        type = RegistrationType.Twitter;
                        break;
                }
            }
            return type;
        }
    }
}
