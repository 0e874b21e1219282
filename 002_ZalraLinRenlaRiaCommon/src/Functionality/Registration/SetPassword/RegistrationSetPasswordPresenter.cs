/*
 * Completes registration once the user has chosen a password. It reuses the strength check and
 * field matching of RetrieveCredentialsNewPasswordPresenter and replaces only the final button
 * action. The token, tokenOTP and email given at construction are combined with the inherited
 * password into a signed request, which RegistrationSetPasswordModel sends. On success the
 * auto-login token goes to cnl, and the completion info is kept for GetRegistrationCompletedInfo,
 * which returns null until a registration succeeds.
 */
using System;
using Newtonsoft.Json;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Enumerators;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration;
using ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword.MVP;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.NewPassword.MVP;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration;
using RegistrationDoRegistrationRequest = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration.Request;
using RegistrationDoRegistrationResponse = ZalraLin.RenlaRia.Common.Proxies.Dtos.Registration.RegistrationDoRegistration.Response;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.SetPassword
{
    public class RegistrationSetPasswordPresenter : RetrieveCredentialsNewPasswordPresenter, IRetrieveCredentialsNewPasswordPresenter
    {
        /// <summary>
        /// Kept separate from the inherited caz model, which still runs the password-strength
        /// checks for this screen.
        /// </summary>
        IRegistrationSetPasswordModel model;
        string token;
        string tokenOTP;
        string email;

        RegistrationCompletedInfo registrationCompletedInfo;

        public RegistrationSetPasswordPresenter(IRetrieveCredentialsNewPasswordView view, bool rememberMe,  string token, string tokenOTP, string email) : base(view, rememberMe)
        {            
            this.model = new RegistrationSetPasswordModel();
            this.token = token;
            this.tokenOTP = tokenOTP;
            this.email = email;
        }
           
        /// <summary>
        /// Replaces the base password-change flow: this version writes no preference, and the
        /// loader is switched off in finally after both success and failure.
        /// </summary>
        public override  async Task ActionButtonSetPassword()
        {
            cnl.UpdateLoader(true);

            try
            {
                string signature = this.GetSignatureSetPassword();

                RegistrationDoRegistrationRequest request = new RegistrationDoRegistrationRequest(this.token, this.tokenOTP, this.email, this.password, signature);
                RegistrationDoRegistrationResponse response = await model.SetupNewPassword(request);

                cnl.UpdateTokenAutologin(response.TokenAutologin);

                // Assigned only after the service call and the token update succeed, so a failed
                // attempt leaves any earlier value in place.
                registrationCompletedInfo = response.GetInfo();             

                InterfacesResolver.Resolve<IAnalyticsHandler>().RegStandardStep5(); 

                cnl.ResendCredentialsSetPasswordOK();
            }
            catch (Exception ex)
            {
                cnl.ManageException(ex);
            }
            finally
            {
                cnl.UpdateLoader(false);
            }
        }

        private string GetSignatureSetPassword()
        {
            // Joins a fixed leading constant and the token, tokenOTP, email and password with
            // commas, then hashes that string with HashHelper.Sha1. These are the same four values
            // placed in the request beside the signature.
            string signature = ",SIGNATURE_SECRET_PLACEHOLDER," + this.token + "," + this.tokenOTP + "," + this.email + "," + this.password;
            string hash = ZalraLin.RenlaRia.Common.Utils.Cryptography.HashHelper.Sha1(signature);

            return hash;
        }

        public RegistrationCompletedInfo GetRegistrationCompletedInfo()
        {
            return registrationCompletedInfo;
        }
    }

}
