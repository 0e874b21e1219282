/*
 * Handles the continue step of the registration privacy screen. The registration type fixed at
 * construction selects one analytics event to log before the OTP view is opened. For Facebook,
 * Twitter and Google, the event also depends on whether the flow began from a social login icon.
 * That flag must be set through SetIsFromLoginIconSocial before continue is tapped to take effect.
 * Each branch clears the loader in a finally block and reports failures to the view.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models.Enums;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationPrivacy
{
    public class RegistrationPrivacyPresenter :IRegistrationPrivacyPresenter
    {
        private IRegistrationPrivacyView view;
        private IRegistrationPrivacyModel model;

        private string phoneNumber;
        private string OAuthToken;
        private string OAuthVerifier;
        private RegistrationType registrationType;

        // Used for social registration
        private string _token;

        // Used for switch Google Analytics
        private bool isFromLoginIconSocial = false;

        /// <summary>
        /// The registration type cannot change afterwards, so every continue tap follows the same
        /// branch.
        /// </summary>
        public RegistrationPrivacyPresenter(IRegistrationPrivacyView view, RegistrationType registrationType, string token)
        {
            this.view = view;
            this.registrationType = registrationType;
            this._token = token;

            this.model = new RegistrationPrivacyModel();
        }

        public void SetIsFromLoginIconSocial(bool isFromLoginIconSocial)
        {
            this.isFromLoginIconSocial = isFromLoginIconSocial;
        }
        /// <summary>
        /// Analytics Events RegStandardStep2; LogFBStep3/RegFBStep2; LogTWStep3/RegTWStep2; LogGoogleStep3/RegGoogleStep2
        /// </summary>
        public async Task ActionButtonContinue()
        {
            this.view.OnUpdateLoader(true);

            // Each branch returns from inside its try block, so at most one branch runs and its
            // finally still clears the loader before the method ends.
            if (this.registrationType.Equals(RegistrationType.Standard))
            {
                try
                {
                    // Standard registration has no login-icon variant, so the flag is ignored
                    // here.
                    Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep2();
                    this.view.OpenViewOtp();
                    return;
                }
                catch (Exception e)
                {
                    // Catches failures from the analytics call or from opening the OTP view. If
                    // the analytics call throws, the OTP view is not opened.
                    this.view.ManageException(e);
                    return;
                }
                finally
                {
                    
                    this.view.OnUpdateLoader(false);
                }
            }

            if (this.registrationType.Equals(RegistrationType.Facebook))
            {
                try
                {
                    // With the flag set, the login-flow step 3 event is logged; otherwise the
                    // registration step 2 event is. For example, a Facebook flow started from a
                    // login icon logs LogFBStep3.
                    if (this.isFromLoginIconSocial)
                    {
                        Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().LogFBStep3();
                    } else
                    {
                        Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep2();
                    }

                    this.view.OpenViewOtp();
                    return;
                }
                catch (Exception e)
                {
                    this.view.ManageException(e);
                    return;
                }
                finally
                {                        
                    this.view.OnUpdateLoader(false);
                }
            }

            if (this.registrationType.Equals(RegistrationType.Twitter))
            {
                try
                {
                    // Same rule as Facebook: a login-icon start logs LogTWStep3, otherwise
                    // RegTWStep2.
                    if (this.isFromLoginIconSocial)
                    {
                        Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().LogTWStep3();
                    }  else
                    {
                        Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep2();
                    }

                    this.view.OpenViewOtp();
                    return;
                }
                catch (Exception e)
                {
                    this.view.ManageException(e);
                    return;
                }
                finally
                {
                    
                    this.view.OnUpdateLoader(false);
                }
            }

            if (this.registrationType.Equals(RegistrationType.Google))
            {
                try
                {
                    
                        // Same rule again: a login-icon start logs LogGoogleStep3, otherwise
                        // RegGoogleStep2.
                        if (this.isFromLoginIconSocial)
                        {
                            Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().LogGoogleStep3();
                        } else
                        {
                            Utils.InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep2();
                        }

                        this.view.OpenViewOtp();
                        return;
                    
                }
                catch (Exception e)
                {
                    this.view.ManageException(e);
                    return;
                }
                finally
                {
                    this.view.OnUpdateLoader(false);
                }
            }
        }


        public void OnViewReady()
        {
            // The send button starts disabled as soon as the view reports it is ready.
            this.view.EnableSendButton(false);
        }
    }
}
