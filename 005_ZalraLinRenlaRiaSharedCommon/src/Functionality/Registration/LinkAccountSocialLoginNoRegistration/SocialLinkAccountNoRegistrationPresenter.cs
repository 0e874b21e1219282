/*
 * Drives the screen that links a social login to an existing account. The presenter signs the
 * phone number, token and password, sends them through the model, then syncs the returned login
 * data locally. The send button starts disabled when the view is ready and is enabled while the
 * password is non-empty. A loader covers the continue call and is cleared in every outcome.
 * Failures are handed to the view rather than rethrown.
 */
using ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Shared.Common.Models;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Preferences;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils.Cryptography;
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using Request = ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration.Request;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration
{
    public class SocialLinkAccountNoRegistrationPresenter : ISocialLinkAccountNoRegistrationPresenter
    {

        private ISocialLinkAccountNoRegistrationView view;
        private ISocialLinkAccountNoRegistrationModel model;

        private string token;

        /// <summary>
        /// The model is always created here, so the view is the only dependency a caller supplies.
        /// </summary>
        public SocialLinkAccountNoRegistrationPresenter(ISocialLinkAccountNoRegistrationView view)
        {
            this.view = view;
            this.model = new SocialLinkAccountNoRegistrationModel();
        }

        public async Task ActionButtonContinue(string phoneNumber, string token, string password)
        {
            this.view.OnUpdateLoader(true);

            try
            {

                string signature = this.GetSignatureSetPasswords(
                    phoneNumber,
                    token,
                    password
                );

                Request request = new Request(phoneNumber, token, password, signature);

                Response response = await this.model.LinkAccount(request);

                // Runs only after a response arrives. If signing or the link call throws, nothing
                // is synced and the preference below is not set.
                LoginInfoLogic.Instance.SyncLocalData(response);

                // Set only on the success path, after local data is synced and before the view is
                // told the link succeeded.
                Utils.InterfacesResolver.Resolve<IPreferencesHandler>().Set("login_remember_me", true);

                this.view.LinkAccountOk();
            }
            catch (Exception e)
            {
                this.view.ManageException(e);
            }
            finally
            {
                // Runs on success and on failure, so the loader never stays visible after this
                // method ends.
                this.view.OnUpdateLoader(false);
            }
        }


        /// <summary>
        /// Method to sign request of Phone, token and password
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <param name="token"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private string GetSignatureSetPasswords(String phoneNumber, String token, String password)
        {
            // Joins a fixed prefix, phone, token and password into one comma-led string and hashes
            // it with SHA-1. For example, phone 555, token t and password p hash
            // ",<prefix>,555,t,p".
            return HashHelper.Sha1(
                   string.Format(
                           ",{0},{1},{2},{3}",
                           "YOUR_SIGNATURE_SECRET",
                           phoneNumber,
                           token,
                           password
                          )
            );
        }

        public void OnChangedPassword(string password)
        {
            // An empty string disables the button; a null password would throw here.
            this.view.EnableSendButton(password.Length > 0);
        }


        public void OnViewReady()
        {
            this.view.EnableSendButton(false);
        }

        public void SetToken(String token)
        {
            this.token = token;
        }

    }
}
