using System;
using System.Threading.Tasks;
using ZalraLin.RenlaRia.Shared.Common.BusinessLogic;
using ZalraLin.RenlaRia.Shared.Common.Functionality.Recharge.MVP;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Exceptions;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Proxies.Dtos.Recharges.DoFastRechargeActivateAndRegister;
using ZalraLin.RenlaRia.Shared.GeneralPurposesUtils.Utils;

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
                CreateFastAssocDialogPresenter.privacyRead = true;
                view.GetAndSaveCreditCard();
                view.ShowSucceessDialog();
            }
            else
            {
                view.ShowFailDialog();
            }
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
    }
}
