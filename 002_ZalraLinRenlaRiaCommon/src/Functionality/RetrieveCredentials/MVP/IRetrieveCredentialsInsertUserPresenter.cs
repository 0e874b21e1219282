/*
 * Presenter contract for the credential-retrieval user entry screen, extending the shared base
 * presenter.
 */
using ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.BaseMVP;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.RetrieveCredentials.MVP
{
    public interface IRetrieveCredentialsInsertUserPresenter : IRetrieveCredentialsBasePresenter
    {
        /// <summary>
        /// Returns a Task so callers can await the send.
        /// </summary>
        Task ActionSendButton(string phoneNumber);

        void OnChangedPhoneNumber(string phoneNumber);
    }
}
