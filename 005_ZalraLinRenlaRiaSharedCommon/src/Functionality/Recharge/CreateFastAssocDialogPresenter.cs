/*
 * Presenter for the dialog that offers fast-recharge association after a payment. Continuing shows
 * a loader, fetches the card privacy text, then forwards it with the payment id and token to the
 * privacy screen. Acknowledging either the success or the fail dialog closes the view. On success
 * it also starts a background sync of the fast-recharge configuration.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP;
using ZalraLin.RenlaRia.Common.Exceptions;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.DoFastRechargeActivateAndRegister;
using ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge
{
    public class CreateFastAssocDialogPresenter
    {
        /// <summary>
        /// Static, so one value is shared by every instance; RechargeGeneralConditionPresenter sets
        /// it to true when activation succeeds.
        /// </summary>
        public static bool privacyRead = false;

        ICreateFastAssocDialogView view;
        int paymentId;
        string token;

        public CreateFastAssocDialogPresenter(ICreateFastAssocDialogView view, int paymentId, string token)
        {
            this.view = view;
            this.paymentId = paymentId;
            this.token = token;
        }

        public void ContinueButtonClicked()
        {
            // The returned task is not awaited, so the click handler returns at once while the
            // loader, fetch and navigation continue.
            ShowPrivacyDescriptionToUser();
        }

        private async Task<Response> GetActivateFastRecharge(int paymentId, string token)
        {
            try
            {
                return await RechargeLogic.Instance.FastRechargeActivateAndRegister(paymentId, token);
            }
            catch (RenlaRiaServicesException<DoFastRechargeActivate.Response> cex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(cex);
            }
            catch (Exception ex)
            {

            }

            return null;
        }

        private async Task ShowPrivacyDescriptionToUser()
        {
            view.ShowLoader();

            var response = await GetPrivacyDescription();

            view.HideLoader();

            // If the privacy fetch failed, the response is null and a null description is passed,
            // but navigation still happens.
            view.GoToPrivacyController(response?.Description, paymentId, token);
        }

        /// <summary>
        /// Every exception is swallowed and turned into null, which the caller handles with ?.
        /// </summary>
        private async Task<GetRechargeCardPrivacy.Response> GetPrivacyDescription()
        {
            try
            {
                return await RechargeLogic.Instance.GetCardPrivacyDescription();
            }
            catch (Exception ex)
            {

            }
            return null;
        }

        private async Task SyncData()
        {
            try
            {
                await RechargeFastConfigLogic.Instance.SyncLocalData();
            }
            catch (Exception ex)
            {

            }
        }

        public void OkSuccessDialogClicked()
        {
            // The sync is not awaited, so the view closes immediately; any sync error is swallowed
            // inside SyncData.
            SyncData();
            view.CloseView();
        }

        public void OkFailDialogClicked()
        {
            view.CloseView();
        }
    }
}
