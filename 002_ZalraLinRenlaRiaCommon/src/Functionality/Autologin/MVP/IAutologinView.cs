/*
 * Autologin view combining the loader toggle and dashboard or login navigation with a fingerprint
 * prompt, continuation, and saving the login result with the credentials and checkbox state.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Models;

namespace ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP
{
    public interface IAutologinView : IProgressLoader, INavigateView
    {
        void AlertFingerPrintEnable();
        void ContinueLogin();
        void SaveForm(LoginInfo result, string username, string password, bool buttonChecked);
    }
}
