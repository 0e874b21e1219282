/*
 * Drives the verify-code screen of registration. It asks the server to send a one-time code,
 * enables the continue button once the typed code is long enough, and checks the code before
 * handing the returned OTP token and email to the view. The send request uses a provider-specific
 * model method chosen by registrationType, or, when SetIsFromLoginIconSocial set the flag, the
 * social login icon service. Each successful send pushes the response token to the view through
 * UpdateToken, and ActionButtonContinue overwrites the stored token with its argument. Analytics
 * events are logged per provider on both the send path and the check path.
 */
using System;
using Newtonsoft.Json;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Users.RegistrationVerifyNumber;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode.MVP;
using RegistrationCheckVerifyCodeRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Request;
using RegistrationCheckVerifyCodeResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationCheckVerifyCode.Response;
using RegistrationSendOtpRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp.Request;
using RegistrationSendOtpResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtp.Response;
using RegistrationSendOtpFromLoginIconSocialRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Request;
using RegistrationSendOtpFromLoginIconSocialResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationSendOtpFromLoginIconSocial.Response;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.VerifyCode
{
    public class RegistrationVerifyCodePresenter : IRegistrationVerifyCodePresenter
    {
       
        IRegistrationVerifyCodeModel model;
        IRegistrationVerifyCodeView view;

        /// <summary>
        /// Token used to build the send and check requests. The constructor sets it, and each
        /// ActionButtonContinue call replaces it.
        /// </summary>
        string token;
        string phoneNumber;
        RegistrationTypeEnum registrationType;


        /// <summary>
        /// Defaults to false. It selects the send path in CallServiceForSendCode and the login-flow
        /// analytics events in ActionButtonContinue.
        /// </summary>
        bool isFromLoginIconSocial;

        /// <summary>
        /// The view and a new RegistrationVerifyCodeModel stay fixed for the presenter's lifetime.
        /// phoneNumber is used only by the social login icon send path.
        /// </summary>
        public RegistrationVerifyCodePresenter(IRegistrationVerifyCodeView view, string phoneNumber, string token, RegistrationTypeEnum registrationType)
        {
            this.view = view;
            this.model = new RegistrationVerifyCodeModel();
            this.phoneNumber = phoneNumber;
            this.token = token;
            this.registrationType = registrationType;
        }

        /// <summary>
        /// Must be called before OnViewReady to affect the first code request, because OnViewReady
        /// sends that request immediately.
        /// </summary>
        public void SetIsFromLoginIconSocial(bool isFromLoginIconSocial)
        {
            this.isFromLoginIconSocial = isFromLoginIconSocial;
        }

        /// <summary>
        /// This method is async void, so callers cannot await it, and failures surface only through
        /// the catch below. The loader is on for the whole request and off in finally, whatever the
        /// outcome.
        /// </summary>
        public async void ActionButtonContinue(string verifyCode, string token)
        {
            // The caller's token replaces the stored one, so later resend requests use it as well.
            this.token = token;
            this.view.UpdateLoader(true);

            try
            {
                RegistrationCheckVerifyCodeRequest request = new RegistrationCheckVerifyCodeRequest(this.token, verifyCode);
                RegistrationCheckVerifyCodeResponse response = await model.CheckVerifyCode(request);                

                // Only the analytics call depends on the type. Standard logs RegStandardStep3.
                // Facebook, Twitter and Google log their LogFBStep4, LogTWStep4 or LogGoogleStep4
                // event when isFromLoginIconSocial is set, and their RegFBStep3, RegTWStep3 or
                // RegGoogleStep3 event otherwise. Apple logs nothing here.
                if (this.registrationType.Equals(RegistrationTypeEnum.Standard))
                {
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep3();
                }

                if (this.registrationType.Equals(RegistrationTypeEnum.Facebook))
                {
                    if (isFromLoginIconSocial)
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogFBStep4();
                    }
                    else
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep3();
                    }

                }

                if (this.registrationType.Equals(RegistrationTypeEnum.Twitter))
                {
                    if (isFromLoginIconSocial)
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogTWStep4();
                    }
                    else
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep3();
                    }

                }


                if (this.registrationType.Equals(RegistrationTypeEnum.Google))
                {

                    if (isFromLoginIconSocial)
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().LogGoogleStep4();
                    }
                    else
                    {
                        InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep3();
                    }

                }

                // Reached only when CheckVerifyCode did not throw; the view receives the OTP token
                // and email from the check response.
                this.view.CodeVerified(response.TokenOtp, response.Email);

            }
            catch (Exception ex)
            {
                view.ManageException(ex);
            }
            finally
            {
                this.view.UpdateLoader(false);
            }
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }



        /// <summary>
        /// Enables the button only for codes longer than four characters: "1234" gives false and
        /// "12345" gives true. A null code throws on Length.
        /// </summary>
        public void OnVerifyCodeValueChanged(string verifyCode)
        {
            bool isValid = verifyCode.Length > 4;

            this.view.EnabledButtonVerifyCode(isValid);
        }

        /// <summary>
        /// Starts with the continue button disabled until OnVerifyCodeValueChanged sees a long
        /// enough code, then requests the first code at once.
        /// </summary>
        public void OnViewReady()
        {
            this.view.EnabledButtonVerifyCode(false);
            this.CallServiceForSendCode();

        }

        /// <summary>
        /// Routes to the social login icon service when the flag is set and to the
        /// provider-specific resend otherwise. Both targets are async void, so this method returns
        /// before the request finishes.
        /// </summary>
        public void CallServiceForSendCode()
        {
            if (this.isFromLoginIconSocial)
            {
                this.SendVerifyCodeFromLoginIconSocial();
            }
            else
            {
                this.ResendVerifyCode();
            }
        }

        /// <summary>
        /// Turns the loader on once, then runs the block matching registrationType. The branches
        /// test distinct enum values, so at most one runs, and its finally turns the loader off.
        /// </summary>
        public async void ResendVerifyCode()
        {
            this.view.UpdateLoader(true);


            if (this.registrationType.Equals(RegistrationTypeEnum.Standard))
            {
                try
                {
                    
                    // Every branch wraps the same stored token in a RegistrationSendOtpRequest;
                    // only the model method called changes.
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    RegistrationSendOtpResponse response = await this.model.RegistrationStandardSendOtp(request);

                    this.view.UpdateToken(response.Token);
                }
                catch (Exception ex)
                {
                    this.view.ManageException(ex);
                }
                finally
                {
                    this.view.UpdateLoader(false);
                }

            }

            if (this.registrationType.Equals(RegistrationTypeEnum.Facebook))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    RegistrationSendOtpResponse response = await this.model.RegistrationFacebookSendOtp(request);

                    this.view.UpdateToken(response.Token);
                }
                catch (Exception ex)
                {
                    this.view.ManageException(ex);
                }
                finally
                {
                    this.view.UpdateLoader(false);
                }

            }


            if (this.registrationType.Equals(RegistrationTypeEnum.Twitter))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    RegistrationSendOtpResponse response = await this.model.RegistrationTwitterSendOtp(request);

                    this.view.UpdateToken(response.Token);
                }
                catch (Exception ex)
                {
                    this.view.ManageException(ex);
                }
                finally
                {
                    this.view.UpdateLoader(false);
                }

            }

            if (this.registrationType.Equals(RegistrationTypeEnum.Google))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    RegistrationSendOtpResponse result = await this.model.RegistrationGoogleSendOtp(request);
                    view.UpdateToken(result.Token);
                }
                catch (Exception ex)
                {
                    this.view.ManageException(ex);
                }
                finally
                {
                    this.view.UpdateLoader(false);
                }

            }

            // Apple has a send branch here but no analytics event in ActionButtonContinue or
            // SetAnalitycs.
            if (this.registrationType.Equals(RegistrationTypeEnum.Apple))
            {
                try
                {
                    RegistrationSendOtpRequest request = new RegistrationSendOtpRequest(token);
                    RegistrationSendOtpResponse result = await this.model.RegistrationAppleSendOtp(request);
                    view.UpdateToken(result.Token);
                }
                catch (Exception ex)
                {
                    this.view.ManageException(ex);
                }
                finally
                {
                    this.view.UpdateLoader(false);
                }
            }




        }




        /// <summary>
        /// Sends the code through the social login icon service using phoneNumber and token. Only
        /// types other than Standard are sent.
        /// </summary>
        public async void SendVerifyCodeFromLoginIconSocial()
        {
            this.view.UpdateLoader(true);

            if (!this.registrationType.Equals(RegistrationTypeEnum.Standard))
            {
                try
                {
                    RegistrationSendOtpFromLoginIconSocialRequest request =
                        new RegistrationSendOtpFromLoginIconSocialRequest(this.phoneNumber, this.token);

                    RegistrationSendOtpFromLoginIconSocialResponse response = await this.model.RegistrationSendOtpFromLoginIconSocial(request);

                    // When called through CallServiceForSendCode, this method runs only with
                    // isFromLoginIconSocial set. SetAnalitycs is therefore reached only when the
                    // public method is called directly with the flag false.
                    if (!this.isFromLoginIconSocial)
                    {
                        SetAnalitycs();
                    }



                    // Runs after the analytics call, so a throwing analytics handler also skips
                    // the token update and goes to ManageException.
                    this.view.UpdateToken(response.Token);
                }
                catch (Exception ex)
                {
                    view.ManageException(ex);
                }
                finally
                {
                    this.view.UpdateLoader(false);
                }
            }

        }

        /// <summary>
        /// Logs the step-1 registration event for Facebook, Twitter or Google. Any other type,
        /// Apple included, logs nothing, since the switch has no default.
        /// </summary>
        void SetAnalitycs()
        {
            switch (this.registrationType)
            {
                case RegistrationTypeEnum.Facebook:
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep1();
                    break;
                case RegistrationTypeEnum.Twitter:
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep1();
                    break;
                case RegistrationTypeEnum.Google:
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep1();
                    break;
            }
        }
    }



}
