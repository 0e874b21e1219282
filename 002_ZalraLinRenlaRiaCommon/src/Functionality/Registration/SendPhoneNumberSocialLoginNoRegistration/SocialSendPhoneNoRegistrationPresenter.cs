/*
 * Presents the phone-number step of social login without registration. SetToken and SetSocialType
 * must be called before the view is used: OnViewReady logs analytics by social type, and
 * ActionButtonContinue sends the phone number with the token. If the reply's GoToLogin is set, the
 * view moves to the code screen; otherwise the privacy URL is fetched and the document shown.
 * GetSocialType maps the same lowercase strings to registration types.
 */
using System;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration;
using ZalraLin.RenlaRia.Common.Utils;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration
{
    public class SocialSendPhoneNoRegistrationPresenter : ISocialSendPhoneNoRegistrationPresenter
    {
        ISocialSendPhoneNoRegistrationModel model;
        ISocialSendPhoneNoRegistrationView view;

        private string token;

        private string stringPrivacyURL;

        /// <summary>
        /// Compared as exact lowercase strings, so "Facebook" matches no case.
        /// </summary>
        private string socialType;

        #region ISocialSendPhoneNoRegistrationPresenter implementation

        public SocialSendPhoneNoRegistrationPresenter(ISocialSendPhoneNoRegistrationView view)
        {
            this.view = view;

            this.model = new SocialSendPhoneNoRegistrationModel();
        }

        public void SetToken(string token)
        {
            this.token = token;
        }

        public void SetSocialType(string socialType)
        {
            this.socialType = socialType;
        }

        /// <summary>
        /// Errors go to the view, so the returned Task completes normally even when the call fails.
        /// </summary>
        async public Task ActionButtonContinue(string phoneNumber)
        {
            view.UpdateLoader(true);

            try
            {
                Request request = new Request(phoneNumber, token);

                Response response = await model.ControlNumber(request);

                EvaluateResponse(response);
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

        public void OnViewReady()
        {
            view.EnableSendButton(false);
            // "apple", any unknown value and null all fall to default and log nothing.
            switch (socialType)
            {
                case "facebook":
                    InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().LogFBStep2();
                    break;
                case "google":
                    InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().LogGoogleStep2();
                    break;
                case "twitter":
                    InterfacesResolver.Resolve<Handlers.IAnalyticsHandler>().LogTWStep2();
                    break;
                default: break;

            }
        }

        /// <summary>
        /// Unlike the registration presenter, the number is not kept here; ActionButtonContinue
        /// receives it as an argument.
        /// </summary>
        public void OnChangedPhoneNumber(string phoneNumber)
        {
            bool enableSendButton = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            view.EnableSendButton(enableSendButton);
        }

        public string GetPrivacyURL()
        {
            return stringPrivacyURL;
        }

        /// <summary>
        /// EvaluateResponse starts it without awaiting, and it shows and hides the loader itself.
        /// </summary>
        async private void RetrievePrivacyURL()
        {
            view.UpdateLoader(true);

            try
            {
                var response = await model.RegistrationGetPrivacyURL();

                // Stored before ShowPrivacyDocument so GetPrivacyURL already has the value when
                // the view asks.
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

        private void EvaluateResponse(Response response)
        {
            if (response.GoToLogin)
            {
				view.ShowViewSendOtp();
                return;
            }

            // Reached only when the server does not send the user to the code screen.
            RetrievePrivacyURL();
        }

        #endregion

        /// <summary>
        /// Example: "twitter" gives Twitter; "Apple", "" or null give Standard.
        /// </summary>
        public RegistrationTypeEnum GetSocialType(string socialType)
        {
            switch (socialType)
            {
                case "facebook":
                    return RegistrationTypeEnum.Facebook;
                case "google":
                    return RegistrationTypeEnum.Google;
                case "twitter":
                    return RegistrationTypeEnum.Twitter;
                case "apple":
                    return RegistrationTypeEnum.Apple;
                default:
                    return RegistrationTypeEnum.Standard;
            }
        }
    }
}
