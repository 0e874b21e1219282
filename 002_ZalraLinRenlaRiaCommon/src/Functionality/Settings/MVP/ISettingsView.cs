/*
 * Settings view contract built on IProgressLoader.
 */
using ZalraLin.RenlaRia.Common.BaseInterfaces;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount;

namespace ZalraLin.RenlaRia.Common.Functionality.Settings.MVP
{
    public interface ISettingsView :
        IProgressLoader
    {
        /// <summary>
        /// The confirmation dialog is built from a RemoveAccountPopupDto response.
        /// </summary>
        void OpenConfirmDialog(RemoveAccountPopupDto.Response popupObject);

        void GoToHome();
    }
}
