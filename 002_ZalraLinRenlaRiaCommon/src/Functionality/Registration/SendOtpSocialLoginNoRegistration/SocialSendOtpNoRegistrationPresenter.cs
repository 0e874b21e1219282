/*
 * Runs the one-time-code step of the social login flow that needs no registration. SetToken stores
 * the token that both server calls send. ActionButtonContinue sends the phone number, token and
 * code through the model's CheckOtp, and the GoToLogin flag in the reply picks the next screen.
 * ResendToken sends only the phone number and token through ControlNumber. Both calls show the
 * loader while they run and pass any exception to the view, so the returned Task never faults.
 */
using System;
using ZalraLin.RenlaRia.Common.Functionality.Registration.Standard.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SendPhoneNumberSocialLoginNoRegistration;
using ZalraLin.RenlaRia.Common.Functionality.SendOtpSocialLoginNoRegistration.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using System.Threading.Tasks;


namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration
{
    public class SocialSendOtpNoRegistrationPresenter : ISocialSendOtpNoRegistrationPresenter
    {
        ISocialSendOtpNoRegistrationModel model;
        ISocialSendOtpNoRegistrationView view;

        /// <summary>
        /// Token from SetToken, added to every request; it stays null until SetToken is called.
        /// </summary>
        private string token;


        #region ISocialSendOtpNoRegistrationPresenter implementation
        
        public SocialSendOtpNoRegistrationPresenter(ISocialSendOtpNoRegistrationView view)
        {
            this.model = new SocialSendOtpNoRegistrationModel();
            this.view = view;
        }

        public void SetToken(string token)
        {
            this.token = token;
        }

        async public Task ActionButtonContinue(string phoneNumber, string otp)
        {
            view.UpdateLoader(true);

            // Any failure while building the request, calling CheckOtp or reading the reply goes
            // to ManageException, and finally hides the loader again on both paths.
            try
            {
                Request request = new Request(phoneNumber, token, otp);

                Response response = await model.CheckOtp(request);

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

        async public Task ResendToken(string phoneNumber)
        {
            view.UpdateLoader(true);

            try
            {
                Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request request = new Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request(phoneNumber, token);
                // The reply is discarded; only success or failure matters here, and failure goes
                // to the view.
                await model.ControlNumber(request);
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
        /// GoToLogin false fills in the social flags before ShowSocialAssociated is shown;
        /// GoToLogin true goes straight to ShowViewToLinkSocial.
        /// </summary>
        private void EvaluateResponse(Response response)
        {
            if (!response.GoToLogin)
            {
                EvaluateResponseSocial(response);
                view.ShowSocialAssociated();
                return;
            }

            view.ShowViewToLinkSocial();
        }

        private void EvaluateResponseSocial(Response response)
        {
            // A null LoginSocialUsername would throw here, inside ActionButtonContinue's try, so
            // it reaches ManageException.
            view.UpdateSocialInfo(response.LoginSocialUsername.FacebookLogin, response.LoginSocialUsername.GoogleLogin, response.LoginSocialUsername.TwitterLogin);
        }

        public void OnChangedOtp(string otp)
        {
            // Needs more than four characters: "1234" keeps the button disabled and "12345"
            // enables it; a null otp throws.
            if (otp.Length > 4)
                view.EnableSendButton(true);
            else
                view.EnableSendButton(false);
        }
        
        public void OnViewReady()
        {
            view.EnableSendButton(false);
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }

        #endregion
    }
}
