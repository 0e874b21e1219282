using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivateAndRegister;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges;

namespace ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge
{
    public class CreateFastAssocDialogPresenter
    {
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
            ShowPrivacyDescriptionToUser();
        }

        private async Task<Response> GetActivateFastRecharge(int paymentId, string token)
        {
            try
            {
                return await RechargeLogic.Instance.FastRechargeActivateAndRegister(paymentId, token);
            }
            catch (RenlaRiaServicesException<GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivate.Response> cex)
            {
                GeneralPurposesUtils.Exceptions.ExceptionProvider.Instance.ProcessServerExpection(cex, true);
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

            view.GoToPrivacyController(response?.Description, paymentId, token);
        }

        private async Task<GeneralPurposesUtils.Proxies.Dtos.Recharges.GetRechargeCardPrivacy.Response> GetPrivacyDescription()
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
            SyncData();
            view.CloseView();
        }

        public void OkFailDialogClicked()
        {
            view.CloseView();
        }
    }
}
