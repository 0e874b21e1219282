/*
 * Links a social login to an existing phone account without a new registration. SetToken stores
 * the social tokens first. ActionButtonContinue then signs the phone number, token and password
 * into a request, sends it through the model and syncs the returned login data. It persists
 * preferences and credentials according to the social type, then sets the app tokens and runs the
 * login-to-dashboard flow. OnReady disables the send button until OnChangedPassword sees a
 * non-empty password.
 */
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Managers;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.SocialLoginNoRegistration.SocialLinkAccountNoRegistration;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Registration.LinkAccountSocialLoginNoRegistration
{
    public class SocialLinkAccountNoRegistrationPresenter : BaseLoginPresenter<ISocialLinkAccountNoRegistrationView>, ISocialLinkAccountNoRegistrationPresenter
    {
        private ISocialLinkAccountNoRegistrationModel model;

        /// <summary>
        /// All five token fields are written only by SetToken and are null until it is called.
        /// </summary>
        private string token;
        private string socialToken;

        private string fbToken;
        private string tokenVerifier;
        private string socialType;

        public SocialLinkAccountNoRegistrationPresenter(ISocialLinkAccountNoRegistrationView view) : base(view)
        {

            model = new SocialLinkAccountNoRegistrationModel();
        }

        /// <summary>
        /// Depends on SetToken having run, since token is signed into the request and socialType
        /// drives which extra credential is stored.
        /// </summary>
        public async Task ActionButtonContinue(string phoneNumber, string password)
        {
            cnl.UpdateLoader(true);

            try
            {

                // The signature covers the same phone number, token and password that go into the
                // Request, so a change to either side breaks the match.
                var signature = GetSignatureSetPasswords(phoneNumber, token, password);

                var request = new Request(phoneNumber, token, password, signature);

                var response = await model.LinkAccount(request);

                // Local login data is synced before any preference is written, so a failing link
                // call leaves preferences untouched.
                LoginInfoLogic.Instance.SyncLocalData(response);

                InterfacesResolver.Resolve<IPreferencesHandler>().Set("last_login", socialType);
                InterfacesResolver.Resolve<IPreferencesHandler>().Set("login_remember_me", true);
                InterfacesResolver.Resolve<ICredentialsHandler>().SetSocialToken(socialToken);

                // Only the exact strings "facebook" and "twitter" store an extra value; any other
                // socialType, including null, stores nothing more.
                switch (socialType)
                {
                    case "facebook":
                        InterfacesResolver.Resolve<IPreferencesHandler>().Set("token_expires", fbToken);
                        break;
                    case "twitter":
                        InterfacesResolver.Resolve<ICredentialsHandler>().SetTokenVerifier(tokenVerifier);
                        break;
                }

                cnl.SetTokenInApp(response.TokenAuthentication, response.TokenWidget);
                await FlowLoginToDashboard();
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

        public void OnChangedPassword(String password)
        {
            // Example: "" gives length 0 and disables the button, while "a" enables it.
            cnl.EnableSendButton(password.Length > 0);
        }

        public override void OnFinish()
        {
        }

        public override async Task OnReady()
        {
            cnl.EnableSendButton(false);
        }

        public void SetToken(string token, string socialType, string socialToken, string tokenVerifier, string fbToken)
        {
            this.token = token;
            this.socialType = socialType;
            this.fbToken = fbToken;
            this.socialToken = socialToken;
            this.tokenVerifier = tokenVerifier;
        }

        /// <summary>
        /// The SHA-1 input is comma-joined after a fixed prefix, e.g. prefix + "3331234567,abc,pw".
        /// </summary>
        private String GetSignatureSetPasswords(String phoneNumber, String token,  String password)
        {
            return HashHelper.Sha1(",HASH_SECRET_PLACEHOLDER," + phoneNumber + "," + token + "," + password);
        }
    }
}
