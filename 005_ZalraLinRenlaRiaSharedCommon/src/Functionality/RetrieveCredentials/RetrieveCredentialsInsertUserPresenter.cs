/*
 * Drives the insert-user step of credential retrieval. The send button starts disabled and is
 * enabled only while ValidPhoneNumberHelper accepts the typed number. Pressing it asks the model
 * to verify that number. On success the view receives the returned UID verify code and is then
 * told the send succeeded. Any exception is passed to the view's ManageException, and the loader
 * is hidden in finally either way.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Handlers;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.RetrieveCredentials.RetrieveCredentialsVerifyNumber;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials
{
    public class RetrieveCredentialsInsertUserPresenter : IRetrieveCredentialsInsertUserPresenter
    {
        readonly IRetrieveCredentialsInsertUserView _view;
        readonly IRetrieveCredentialsInsertUserModel _model;

        public RetrieveCredentialsInsertUserPresenter(IRetrieveCredentialsInsertUserView view)
        {
            _view = view;
            // The model is always the remote-backed implementation created here; it is not
            // injected.
            _model = new RetrieveCredentialsInsertUserModel();
        }

        public void ActionOpenAssistance()
        {
            _view.OpenAssistance();
        }

        public void OnChangedPhoneNumber(string phoneNumber)
        {
            // This runs on every change, so the button tracks the current text and goes back to
            // disabled as soon as the number stops being valid.
            var validNumber = ValidPhoneNumberHelper.IsValidPhoneNumber(phoneNumber);
            _view.EnableSendButton(validNumber);
        }

        public async Task ActionSendButton(string phoneNumber)
        {
            _view.OnUpdateLoader(true);

            try
            {
                // The analytics step is recorded before the request is sent, so it is logged even
                // when the request fails.
                InterfacesResolver.Resolve<IAnalyticsHandler>().RecCredStep1();
                var requestModel = new Request(phoneNumber);
                var response = await _model.RetrieveCredentialVerifyNumber(requestModel);

                // The view already holds the code when OnSendUsernameOK is called.
                _view.SetUIDCode(response.UIDVerifyCode);
                _view.OnSendUsernameOK();
            }
            catch (Exception ex)
            {
                _view.ManageException(ex);
            }
            finally
            {
                _view.OnUpdateLoader(false);
            }
        }

        public void OnViewReady()
        {
            _view.EnableSendButton(false);
        }
    }
}
