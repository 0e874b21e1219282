/*
 * Completes registration by logging the user in automatically. ActionButtonContinue signs the
 * three tokens, sends the autologin request through the model and syncs the returned login data.
 * It logs the analytics step that matches the registration type and origin, sets remember-me and
 * runs the login-to-dashboard flow. Failures go to ExceptionProvider, and the loader is hidden in
 * finally.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.DoRegistrationAutologin;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.RegistrationCompleted
{
    public class RegistrationCompletedPresenter : BaseLoginPresenter<IRegistrationCompletedView>, IRegistrationCompletedPresenter
    {

        private IRegistrationCompletedModel model;
        /// <summary>
        /// Its type field selects which analytics event is logged after a successful autologin.
        /// </summary>
        private RegistrationCompletedInfo registrationCompletedInfo;

        public RegistrationCompletedPresenter(IRegistrationCompletedView view, RegistrationCompletedInfo registrationCompletedInfo) : base(view)
        {
            this.registrationCompletedInfo = registrationCompletedInfo;

            model = new RegistrationCompletedModel();
        }

        public async Task ActionButtonContinue(string token, string tokenOtp, string tokenAutologin, bool isFromSocialLoginIcon)
        {
            cnl.UpdateLoader(true);

            try
            {
                // Token order matters: token, tokenOtp, tokenAutologin are joined in the same
                // order as the Request constructor arguments.
                var signature = GetSignatureAutologin(token, tokenOtp, tokenAutologin);
                var request = new Proxies.Dtos.Registration.DoRegistrationAutologin.Request(token, tokenOtp, tokenAutologin, signature);
                var response = await model.DoAutologin(request);
                LoginInfoLogic.Instance.SyncLocalData(response);

                // Types other than StandardInfo and SocialInfo log no analytics event, but login
                // still proceeds.
                if (registrationCompletedInfo.type.Equals(RegistrationCompletedInfoTypeEnum.StandardInfo))
                {
                    InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep6();
                }
                else if (registrationCompletedInfo.type.Equals(RegistrationCompletedInfoTypeEnum.SocialInfo))
                {
                    // A social login started from the login icon logs LogStep6; otherwise it
                    // counts as social registration step 5.
                    if(isFromSocialLoginIcon) {

						InterfacesResolver.Resolve<IAnalyticsHandler>().LogStep6(registrationCompletedInfo.social);

					}
					else {
						
						InterfacesResolver.Resolve<IAnalyticsHandler>().RegStep5(registrationCompletedInfo.social);
					}
                }

				// Set only after a successful autologin, just before navigation.
				InterfacesResolver.Resolve<IPreferencesHandler>().Set("login_remember_me", true);

				await FlowLoginToDashboard();

			}
			catch (Exception ex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(ex);
            }
            finally
            {
                cnl.UpdateLoader(false);
            }
        }

        /// <summary>
        /// SHA-1 over a fixed prefix followed by the comma-joined tokens, e.g. prefix + "t,o,a".
        /// </summary>
        private string GetSignatureAutologin(string token, string tokenOtp, string tokenAutologin)
        {
            return HashHelper.Sha1(",HASH_SECRET_PLACEHOLDER," + token + "," + tokenOtp + "," + tokenAutologin);
        }


        public override async Task OnReady()
        {
            cnl.EnableButtonReturnToLogin(true);
        }

        public override void OnFinish()
        {
        }
    }
}
