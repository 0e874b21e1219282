/*
 * Drives the verification-code screen of registration. It asks the model to send a one-time code,
 * passes the returned token to the view, and checks the code the user types. The social login-icon
 * flag, set after construction, decides whether OnViewReady sends the code through the shared
 * social endpoint or through the per-type endpoint. Each network call is wrapped so that the
 * loader is shown first, errors are routed to view.ManageException, and the loader is hidden
 * afterwards. Analytics events are raised only after a call succeeds, chosen by registration type
 * and entry path.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.Standard.MVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using RegistrationCheckVerifyCodeRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Request;
using RegistrationCheckVerifyCodeResponse = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response;
using RegistrationSendOtpRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtp.Request;
using RegistrationSendOtpFromLoginIconSocialRequest = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Request;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.VerifyCode
{
    /// <summary>
    /// The view owns all display and navigation; the presenter only calls view methods and never
    /// reads state back from the view.
    /// </summary>
    public class RegistrationVerifyCodePresenter : IRegistrationVerifyCodePresenter
    {
        private IRegistrationVerifyCodeModel model;
        private IRegistrationSendPhoneNumberModel registrationSendPhoneNumberModel;
        private IRegistrationVerifyCodeView view;
        /// <summary>
        /// Starts as the constructor value. ActionButtonContinue replaces it; the send methods read
        /// it but never change it.
        /// </summary>
        private string token;
        private string phoneNumber;
        private RegistrationType registrationType;
        /// <summary>
        /// Defaults to false, so the per-type resend path is used unless
        /// SetIsFromLoginIconSocial(true) is called.
        /// </summary>
        private bool isFromLoginIconSocial;

        /// <summary>
        /// Both models are built here rather than injected, so the presenter always talks to the
        /// concrete RegistrationVerifyCodeModel.
        /// </summary>
        public RegistrationVerifyCodePresenter(IRegistrationVerifyCodeView view, string phoneNumber, string token, RegistrationType registrationType)
        {
            this.view = view;
            model = new RegistrationVerifyCodeModel();
            registrationSendPhoneNumberModel = new SendPhoneNumber.RegistrationSendPhoneNumberModel();

            this.phoneNumber = phoneNumber;
            this.token = token;
            this.registrationType = registrationType;
        }
     
        /// <summary>
        /// Must run before OnViewReady for the social path to be taken, because
        /// CallServiceForSendCode reads the flag at that moment.
        /// </summary>
        public void SetIsFromLoginIconSocial(bool isFromLoginIconSocial)
        {
            this.isFromLoginIconSocial = isFromLoginIconSocial;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. Every exception from the check is
        /// caught here and sent to the view instead of escaping.
        /// </summary>
        public async void ActionButtonContinue(string verifyCode, string token)
        {
            this.token = token;
            view.OnUpdateLoader(true);
            try
            {
                RegistrationCheckVerifyCodeRequest request = new RegistrationCheckVerifyCodeRequest(this.token, verifyCode);
                RegistrationCheckVerifyCodeResponse result = await model.CheckVerifyCode(request);

                // Reached only if CheckVerifyCode did not throw, so a failed check records no
                // analytics event.
                if (registrationType.Equals(RegistrationType.Standard))
                {
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep3();
                }

                if (registrationType.Equals(RegistrationType.Facebook))
                {
                    // From the login icon this logs a Log…Step4 event; otherwise a Reg…Step3
                    // event.
                    if (isFromLoginIconSocial)
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogFBStep4();
                    else
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep3();
                }
                if (registrationType.Equals(RegistrationType.Twitter))
                {
                    if (isFromLoginIconSocial)
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogTWStep4();
                    else
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep3();
                }
                if (registrationType.Equals(RegistrationType.Google))
                {
                    if (isFromLoginIconSocial)
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogGoogleStep4();
                    else
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep3();
                }

                // Hands the OTP token and email returned by the check to the view, which decides
                // what happens next.
                view.CodeVerified(result.TokenOtp, result.Email);
            }
            catch (Exception e)
            {
                view.ManageException(e);
            }
            finally
            {
                // Runs on both success and failure, so the loader shown at the start is always
                // cleared.
                view.OnUpdateLoader(false);
            }
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }

        public void OnVerifyCodeValueChanged(string verifyCode)
        {
            // The button is enabled only for more than four characters. For example, "1234"
            // disables it and "12345" enables it. A null string would throw.
            view.EnabledButtonVerifyCode(verifyCode.Length > 4);
        }

        public void OnViewReady()
        {
            // The button is disabled before any code is sent, since no code has been typed yet.
            view.EnabledButtonVerifyCode(false);
            CallServiceForSendCode();
        }
           
        public void CallServiceForSendCode()
        {
            if (isFromLoginIconSocial)
                SendVerifyCodeFromLoginIconSocial();
            else
                ResendVerifyCode();
        }

        /// <summary>
        /// Uses a separate try block per registration type. The loader is hidden only by the
        /// finally of the block whose type matches.
        /// </summary>
        public async void ResendVerifyCode()
        {            
            view.OnUpdateLoader(true);

            if (registrationType.Equals(RegistrationType.Standard))
            {
                try
                {
                    // The request is built from the presenter's token field, not from a token the
                    // view may hold.
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    var result = await model.RegistrationStandardSendOtp(request);
                    // The new token goes to the view only. The presenter picks up a token again
                    // only when ActionButtonContinue passes one in.
                    view.UpdateToken(result.Token);
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep2();
                }
                catch (System.Exception e)
                {
                    view.ManageException(e);
                }
                finally
                {
                    view.OnUpdateLoader(false);
                }
            }

            // Facebook block: same sequence as Standard, but with the Facebook send call and the
            // RegFBStep2 event.
            if (registrationType.Equals(RegistrationType.Facebook))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    var result = await model.RegistrationFacebookSendOtp(request);
                    view.UpdateToken(result.Token);
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep2();
                }
                catch (System.Exception e)
                {
                    view.ManageException(e);
                }
                finally
                {
                    view.OnUpdateLoader(false);
                }
            }

            // Twitter block, mirroring the others with its own send call and event.
            if (registrationType.Equals(RegistrationType.Twitter))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    var result = await model.RegistrationTwitterSendOtp(request);
                    view.UpdateToken(result.Token);
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep2();
                }
                catch (System.Exception e)
                {
                    view.ManageException(e);
                }
                finally
                {
                    view.OnUpdateLoader(false);
                }
            }
            
            // Google block, mirroring the others with its own send call and event.
            if (registrationType.Equals(RegistrationType.Google))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    var result = await model.RegistrationGoogleSendOtp(request);
                    view.UpdateToken(result.Token);
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep2();
                }
                catch (System.Exception e)
                {
                    view.ManageException(e);
                }
                finally
                {
                    view.OnUpdateLoader(false);
                }
            }

        }

        /// <summary>
        /// The three social types share one request that carries both the phone number and the
        /// token. For Standard, no request is sent.
        /// </summary>
        public async void SendVerifyCodeFromLoginIconSocial()
        {
            view.OnUpdateLoader(true);                        

            if (registrationType.Equals(RegistrationType.Facebook) ||
                registrationType.Equals(RegistrationType.Twitter) ||
                registrationType.Equals(RegistrationType.Google))
            {
                try
                {
                    RegistrationSendOtpFromLoginIconSocialRequest request = new RegistrationSendOtpFromLoginIconSocialRequest(phoneNumber, token);
                    var result = await model.RegistrationSendOtpFromLoginIconSocial(request);
                    // The analytics event is recorded before the view receives the token, and only
                    // after the send succeeded.
                    SetAnalitycs();
                    view.UpdateToken(result.Token);
                }
                catch (System.Exception e)
                {
                    view.ManageException(e);
                }
                finally
                {
                    view.OnUpdateLoader(false);
                }
            }
        }

        /// <summary>
        /// Raises the Step1 event for the social type. Standard registration has no branch here, so
        /// it records nothing.
        /// </summary>
        private void SetAnalitycs()
        {
            if (registrationType.Equals(RegistrationType.Facebook))
            {
                InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep1();
            } 
            else if (registrationType.Equals(RegistrationType.Twitter))
            {
                InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep1();
            }
            else if (registrationType.Equals(RegistrationType.Google))
            {
                InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep1();
            }
        }
    }
}
