/*
 * View contract for the credential-retrieval user entry screen.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP
{
    /// <summary>
    /// IGeneralView is also inherited through IRetrieveCredentialsBaseView, so listing it here adds
    /// no members.
    /// </summary>
    public interface IRetrieveCredentialsInsertUserView :
        IRetrieveCredentialsBaseView, IGeneralView
    {
        void OnSendUsernameOK();

        void EnableSendButton(bool enable);

        /// <summary>
        /// Receives a UID code from the presenter.
        /// </summary>
        void SetUIDCode(string uidCode);
    }
}
