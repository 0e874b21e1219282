/*
 * Splash presenter contract, combining the autologin, base login and base presenter contracts.
 */
using ZalraLin.RenlaRia.Common.Functionality.Autologin.MVP;
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using System.Threading.Tasks;

namespace ZalraLin.RenlaRia.Common.Functionality.Splash.MVP
{
    public interface ISplashPresenter : IAutologinPresenter, IBaseLoginPresenter, IBasePresenter
    {
        void CheckInitialApp();

        Task LiteLogin();

        void GoToLogin();

        /// <summary>
        /// The days argument defaults to an empty string, so callers may omit it. The action value
        /// says which pop-up button was pressed.
        /// </summary>
        void HandleButtonAlertPopup(ActionPopupUpdate actionPopupUpdate, string version, string days = "");
    }
}
