/*
 * Presenter for the general-conditions screen that activates fast recharge for a payment. It calls
 * the activate-and-register service behind a loader. A non-null result marks privacy as read, asks
 * the view to save the card and shows the success dialog; a null result shows the fail dialog.
 * Acknowledging success starts a configuration sync and closes the view.
 */
using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP;
using ZalraLin.RenlaRia.Common.Exceptions;
using static ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.DoFastRechargeActivateAndRegister;
using ZalraLin.RenlaRia.Common.Functionality.Recharge.Tabs.Recharge.PrivacyAndCondition.MVP;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge
{
    public class RechargeGeneralConditionPresenter
    {
        IRechargeGeneralConditionView view;
        int paymentId;
        string token;

        public RechargeGeneralConditionPresenter(IRechargeGeneralConditionView view, int paymentId, string token, string mPhoneNumber)
        {
            this.view = view;
            this.paymentId = paymentId;
            this.token = token;
        }

        public async Task CallActivateFastRecharge()
        {
            view.ShowLoader();

            var response = await GetActivateFastRecharge(paymentId, token);

            view.HideLoader();

            if (response != null)
            {
                // This sets the static flag on CreateFastAssocDialogPresenter, so the change is
                // visible to all its instances; it is set before the view callbacks run.
                CreateFastAssocDialogPresenter.privacyRead = true;
                view.GetAndSaveCreditCard();
                view.ShowSucceessDialog();
            }
            else
            {
                view.ShowFailDialog();
            }
        }

        /// <summary>
        /// Server errors of the typed kind are handed to ExceptionProvider, and any other exception
        /// is swallowed. Both paths return null, which CallActivateFastRecharge treats as failure.
        /// </summary>
        private async Task<Response> GetActivateFastRecharge(int paymentId, string token)
        {
            try
            {
                return await RechargeLogic.Instance.FastRechargeActivateAndRegister(paymentId, token);
            }
            catch (RenlaRiaServicesException<ZalraLin.RenlaRia.Common.Proxies.Dtos.Recharges.DoFastRechargeActivate.Response> cex)
            {
                ExceptionProvider.Instance.ProcessServerExpection(cex);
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
            // SyncData is started without awaiting, so CloseView runs straight away; errors during
            // the sync are swallowed.
            SyncData();
            view.CloseView();            
        }
    }
}
