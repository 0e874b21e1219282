/*
 * Drives the OTP screen of the social login flow. The view calls OnViewReady, then OnChangedOtp on
 * each edit, then ActionButtonContinue or ResendToken. Both actions send the stored token to the
 * model, with the loader shown around the call and any exception passed to view.ManageException.
 * EvaluateResponse then picks the next screen from GoToLogin.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendOtpNoRegistration;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.SendOtpSocialLoginNoRegistration
{
    public class SocialSendOtpNoRegistrationPresenter : global::ZalraLin.RenlaRia.Shared.Common.Functionality.SendOtpSocialLoginNoRegistration.MVP.ISocialSendOtpNoRegistrationPresenter
    {

        /// <summary>
        /// The constructor always creates the concrete model, so only the view is supplied from
        /// outside.
        /// </summary>
        ISocialSendOtpNoRegistrationModel model;

        ISocialSendOtpNoRegistrationView view;

        /// <summary>
        /// Set through SetToken and sent with both the OTP check and the re-send; it stays null if
        /// SetToken is not called before them.
        /// </summary>
        string token;
        public SocialSendOtpNoRegistrationPresenter(ISocialSendOtpNoRegistrationView view)
        {
            model = new SendPhoneNumberSocialLoginNoRegistration.SocialSendOtpNoRegistrationModel();
            this.view = view;
        }

        public void SetToken(string token)
        {
            this.token = token;
        }

        public async Task ActionButtonContinue(string phoneNumber, string otp)
        {
            // The finally block hides the loader again whether the check succeeds or throws.
            view.OnUpdateLoader(true);
            try
            {

                var request = new Request(phoneNumber, token, otp);
                var response = await model.CheckOtp(request);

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

        public async Task ResendToken(string phoneNumber)
        {
            view.OnUpdateLoader(true);
            try
            {
                var request = new global::ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialSendPhoneNoRegistration.Request(phoneNumber, token);


                // Only the loader and the exception path reach the view here; nothing is shown
                // from the response.
                var response = await model.ControlNumber(request);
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

        private void EvaluateResponse(Response response)
        {
            // When GoToLogin is false, the social usernames are pushed to the view before the
            // associated-accounts screen opens. When it is true, no usernames are read at all.
            if (!response.GoToLogin)
            {
                EvaluateResponseSocial(response);
                view.ShowSocialAssociated();
            }
            else
                view.ShowViewToLinkSocial();
        }

        private void EvaluateResponseSocial(Response response)
        {
            view.UpdateSocialInfo(response.LoginSocialUsername.FacebookLogin, response.LoginSocialUsername.GoogleLogin, response.LoginSocialUsername.TwitterLogin);
        }

        public void OnChangedOtp(string otp)
        {
            // Needs a non-null otp, because Length is read directly. The button turns on only
            // above four characters: "1234" (length 4) leaves it disabled, and "12345" enables it.
            var isEnabled = otp.Length > 4;

            view.EnableSendButton(isEnabled);
        }

        public void OnViewReady()
        {
            // The button stays off until OnChangedOtp sees an OTP that is long enough.
            view.EnableSendButton(false);
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }

    }
}
