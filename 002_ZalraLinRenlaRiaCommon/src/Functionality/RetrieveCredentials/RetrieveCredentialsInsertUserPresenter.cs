/*
 * Handles the phone-number step of credential recovery. The send button is enabled only while the
 * entered number passes validation. Pressing it asks the server to verify the number and hands the
 * returned verify-code UID to the view before moving on. Failures go to the view, and the loader
 * is cleared in every case.
 */
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP;
using ZalraLin.RenlaRia.Common.Handlers;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RetrieveCredentials;
using ZalraLin.RenlaRia.Common.Utils;
using ZalraLin.RenlaRia.Common.Utils.Cryptography;
using System;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials
{
    public class RetrieveCredentialsInsertUserPresenter : IRetrieveCredentialsInsertUserPresenter
    {
        private IRetrieveCredentialsInsertUserView view;
        private IRetrieveCredentialsInsertUserModel model;

        public RetrieveCredentialsInsertUserPresenter(IRetrieveCredentialsInsertUserView view)
        {
            this.view = view;
            model = new RetrieveCredentialsInsertUserModel();
        }

        public void ActionOpenAssistance()
        {
            view.OpenAssistance();
        }

        public void OnChangedPhoneNumber(string phoneNumber)
        {
            bool anyValidator = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            view.EnableSendButton(anyValidator);
        }

        public async Task ActionSendButton(string phoneNumber)
        {
            view.UpdateLoader(true);
            try
            {
                // Recorded before the request, so attempts that later fail are counted too.
                InterfacesResolver.Resolve<IAnalyticsHandler>().RecCredStep1();

                var requestVerifyNumber = new RetrieveCredentialsVerifyNumber.Request(phoneNumber);
                var responseVerifyNumber = await model.RetrieveCredentialVerifyNumber(requestVerifyNumber);
                // The UID is handed over before OnSendUsernameOK, so the view already holds it
                // when told the step succeeded.
                view.SetUIDCode(responseVerifyNumber.UIDVerifyCode);

                view.OnSendUsernameOK();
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

        public void OnViewReady()
        {
            // Starts disabled until OnChangedPhoneNumber sees a valid number.
            view.EnableSendButton(false);
        }

    }
}
