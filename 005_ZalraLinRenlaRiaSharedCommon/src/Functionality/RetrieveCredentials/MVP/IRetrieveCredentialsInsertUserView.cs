/*
 * Extends the base retrieval view, and through it IGeneralView, with a username-sent success
 * callback, send button toggling and a UID code setter.
 */
using ZalraLin.RenlaRia.Shared.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.BaseMVP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.RetrieveCredentials.MVP
{
    public interface IRetrieveCredentialsInsertUserView : IRetrieveCredentialsBaseView, IGeneralView
    {
        void OnSendUsernameOK();
        void EnableSendButton(bool enable);
        void SetUIDCode(string uidCode);
    }
}
