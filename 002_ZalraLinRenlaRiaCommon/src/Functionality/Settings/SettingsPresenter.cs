/*
 * Runs account removal from the settings screen in two server calls. The first fetches the
 * confirmation popup and keeps its token; the second sends that token when the user confirms in
 * the popup. Both calls show the progress loader while waiting. A failure on the first goes to
 * ExceptionProvider, while a failure on the confirmation is ignored and leaves the user on the
 * screen.
 */
using System;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Common.Exceptions;
using ZalraLin.RenlaRia.Common.Functionality.Base;
using ZalraLin.RenlaRia.Common.Functionality.Settings.MVP;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.RemoveAccount;
using ZalraLin.RenlaRia.Common.Utils;
using ExceptionProvider = ZalraLin.RenlaRia.Common.Exceptions.ExceptionProvider;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.Functionality.GenericPopUp.MVP;

namespace ZalraLin.RenlaRia.Common.Functionality.Settings
{
    public class SettingsPresenter : BasePresenter<ISettingsView>, ISettingsPresenter, IGenericPopUpPresenter
    {
        public SettingsPresenter(ISettingsView view) : base(view)
        {
        }

        public override void OnFinish()
        {
        }

        public override async Task OnReady()
        {
        }

        /// <summary>
        /// Set from the popup response and read by the confirmation; it stays null if the popup
        /// call failed or returned nothing.
        /// </summary>
        private string token;

        async Task IGenericPopUpPresenter.OnPopupConfirmButtonClicked()
        {
            cnl.ShowProgressLoader(true);

            try
            {
                RemoveAccountConfirmationDto.Response response = await RemoveAccountLogic.Instance.CallRemoveAccountConfirmation(token);
                // A null response does nothing; otherwise the app goes home and then shows the
                // server's description in an alert.
                if (response != null)
                {
                    cnl.GoToHome();
                    alertHandler.AlertOk(response.Description, null, "");
                }
            }
            catch (Exception e)
            {
                //ignore
            }
            finally
            {
                cnl.ShowProgressLoader(false);
            }
        }

        async Task ISettingsPresenter.OnRemoveAccountButtonClicked()
        {
            cnl.ShowProgressLoader(true);
            try
            {
                //1- remove-account-pop-up
                RemoveAccountPopupDto.Response response = await RemoveAccountLogic.Instance.CallRemoveAccountPopup();
                if (response != null)
                {
                    token = response.token;
                    cnl.OpenConfirmDialog(response);
                }
            }
            catch (Exception e)
            {
                ExceptionProvider.Instance.ProcessServerExpection(e, null, true);
            }
            finally 
            { 
                cnl.ShowProgressLoader(false);
            }
        }
    }
}
