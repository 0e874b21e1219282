/*
 * Finishes a registration or a social login done without registration by logging the user in
 * automatically. When the user continues, it signs the three tokens and asks the model for an
 * autologin. It then stores the returned login data, logs one analytics step picked by flow type
 * and social network, and sets the "remember me" preference. The view shows a loader for the whole
 * call, and the loader is hidden in every outcome. The view then receives either the success
 * callback or the caught exception.
 */
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationCompleted.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using DoRegistrationAutologin = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.DoRegistrationAutologin;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Cryptography;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.RegistrationCompleted
{
    public class RegistrationCompletedPresenter : IRegistrationCompletedPresenter
    {
        #region Variables
        /// <summary>
        /// Screen that receives loader, button, success and error calls.
        /// </summary>
        IRegistrationCompletedView view;
        /// <summary>
        /// Built by the constructor itself, not passed in.
        /// </summary>
        IRegistrationCompletedModel model;
        /// <summary>
        /// Its type and social network decide which analytics event the continue action logs.
        /// </summary>
        RegistrationCompletedInfo registrationCompletedInfo;
        #endregion

        #region PublicMethods
        public RegistrationCompletedPresenter(IRegistrationCompletedView view, RegistrationCompletedInfo registrationCompletedInfo)
        {
            this.view = view;
            this.registrationCompletedInfo = registrationCompletedInfo;

            // Every presenter gets its own RegistrationCompletedModel here, so the model cannot be
            // swapped from outside.
            model = new RegistrationCompletedModel();
        }
        #endregion

        #region IRegistrationCompletedPresenter implemenetation
        public void OnViewReady()
        {
            // The only work done when the view is ready is enabling the return-to-login button.
            view.EnableButtonReturnToLogin(true);
        }
        #endregion

        #region ButtonContinue
        /// <summary>
        /// isFromSocialLoginIcon matters only in the social branches, where it picks the Log*Step6
        /// event over the Reg*Step5 one.
        /// </summary>
        public async Task ActionButtonContinue(string token, string tokenOtp, string tokenAutologin, bool isFromSocialLoginIcon)
        {
            view.OnUpdateLoader(true);

            try
            {
                // The signature is built from the same three tokens that go into the request, in
                // the same order.
                string signature = GetSignatureAutologin(token, tokenOtp, tokenAutologin);

                DoRegistrationAutologin.Request request = new DoRegistrationAutologin.Request(token, tokenOtp, tokenAutologin, signature);

                DoRegistrationAutologin.Response autologinResult = await model.DoAutologin(request);
                // Runs before analytics and the success callback. If it or the autologin throws,
                // only ManageException is called.
                LoginInfoLogic.Instance.SyncLocalData(autologinResult);

                // Only these four cases log an event. A SocialLoginNoRegistration flow with any
                // other social network, or any other type, logs nothing and still continues.
                if (registrationCompletedInfo.type == RegistrationCompletedInfoType.Registration)
                {
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep6();
                }
                else if (registrationCompletedInfo.type == RegistrationCompletedInfoType.SocialLoginNoRegistration && registrationCompletedInfo.social == SocialType.facebook)
                {
                    if(isFromSocialLoginIcon) InterfacesResolver.Resolve<IAnalyticsHandler>().LogFBStep6();
                    else InterfacesResolver.Resolve<IAnalyticsHandler>().RegFBStep5();
                }
                else if (registrationCompletedInfo.type == RegistrationCompletedInfoType.SocialLoginNoRegistration && registrationCompletedInfo.social == SocialType.twitter)
                {
                    if(isFromSocialLoginIcon) InterfacesResolver.Resolve<IAnalyticsHandler>().LogTWStep6();
                    else InterfacesResolver.Resolve<IAnalyticsHandler>().RegTWStep5();
                }
                else if (registrationCompletedInfo.type == RegistrationCompletedInfoType.SocialLoginNoRegistration && registrationCompletedInfo.social == SocialType.google)
                {
                    if(isFromSocialLoginIcon) InterfacesResolver.Resolve<IAnalyticsHandler>().LogGoogleStep6();
                    else InterfacesResolver.Resolve<IAnalyticsHandler>().RegGoogleStep5();
                }

                //Aggiorno che l'utente vuole salvare le credenziali nel login
                InterfacesResolver.Resolve<IPreferencesHandler>().Set("login_remember_me", true);

                // Reached only when every step above has succeeded.
                view.DoAutologinOk();
                return;
            }
            catch (Exception ex)
            {
                // Any exception from the signature, the model, the sync, analytics or preferences
                // goes to the view and is not rethrown, so the returned task completes normally.
                view.ManageException(ex);
                return;
            }
            finally
            {
                // Hides the loader after DoAutologinOk or ManageException has run.
                view.OnUpdateLoader(false);
            }
        }
        #endregion

        #region Private methods
        private string GetSignatureAutologin(string token, string tokenOtp, string tokenAutologin)
        {
            // The text starts with a comma, then the constant, then each token after its own
            // comma. Tokens "a", "b", "c" give ",<constant>,a,b,c". Changing the order or the
            // separators changes the hash.
            String hashString = "," + "YOUR_AUTOLOGIN_SIGNATURE_SECRET" + "," + token + "," + tokenOtp + "," + tokenAutologin;
            hashString = HashHelper.Sha1(hashString);
            return hashString;
        }
        #endregion
    }
}
